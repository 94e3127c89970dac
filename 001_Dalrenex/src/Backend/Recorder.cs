/*
 * Records bus audio to wave files. RecorderV1 decodes each raw channel payload into shared
 * per-channel frame buffers and marks the channel valid. At each frame boundary FrameCompleted
 * lets every RecorderItem compare its start and stop log positions with the current one, mix the
 * valid channels it owns into one mono 16-bit frame and stream it through RecorderStreamer, then
 * clears the valid flags. An item moves from Default to UserStarted when given a start position,
 * Running once a frame reaches it, UserStopped when given a stop position and Finished once a
 * frame reaches that, when the file is closed and tagged. ApplyData counts channels from 1, record
 * channel sets from 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using log4net;
using Dalrenex.Backend.DeviceDependent;
using Dalrenex.Transport;

namespace Dalrenex.Backend
{
    public abstract class RecorderBaseV1 : IRecorder
    {
        /// <summary>
        /// At 8000 Hz a 40-sample voice frame spans 5 ms, and at 32000 Hz a 160-sample audio frame
        /// also spans 5 ms, so both file types advance equally per frame.
        /// </summary>
        public const int VoiceChannelSampling = 8000;
        public const int AudioLqChannelSampling = 32000;
        public const int MaxRecordItemCount = 40;
        public const int NumberOfVoiceChannels = 25;
        public const int SamplesPerVoiceChannel = 40;
        /// <summary>
        /// 60 packed bytes hold 40 samples of 12 bits; 320 audio bytes hold 160 samples of 16 bits.
        /// </summary>
        public const int BytesPerVoiceChannel = 60;
        public const int NumberOfAudioLqChannels = 4;
        public const int SamplesPerAudioLqChannel = 160;
        public const int BytesPerAudioChannel = 320;
        public const string FileExtension = "wav";

        private static readonly ILog _log = LogManager.GetLogger(typeof(RecorderBaseV1));
        private readonly List<RecorderItem> _records;
        /// <summary>
        /// Rows are channels and columns the samples of the current frame; ApplyData fills them and
        /// every record reads them in FrameCompleted.
        /// </summary>
        protected short[,] VoiceFrameBuffer;
        protected short[,] AudioFrameBuffer;
        /// <summary>
        /// One flag per channel, voice first then audio, set when the current frame received
        /// well-sized data for it.
        /// </summary>
        protected bool[] ValidChannels;
        private readonly RecorderSettings _recorderSettings;

        public RecorderBaseV1()
        {
            _records = new List<RecorderItem>();
            _recorderSettings = new RecorderSettings();
            _recorderSettings.AudioLqBytes = BytesPerAudioChannel;
            _recorderSettings.NumberOfVoiceChannels = NumberOfVoiceChannels;
            _recorderSettings.SamplesPerAudioLqChannel = SamplesPerAudioLqChannel;
            _recorderSettings.SamplesPerVoiceChannel = SamplesPerVoiceChannel;
            _recorderSettings.VoiceBytes = BytesPerVoiceChannel;
        }

        public void StartRecording(HashSet<int> channels, string fileName, string path, long position, RecordMetadata metadata)
        {
            // The count covers items waiting, running, or stopped but not yet finished. Reaching
            // the limit is only logged; the record is still added.
            if (InProgressRecords.Count >= MaxRecordItemCount)
            {
                _log.Error("max record item exceeded");
            }
            var filePath = Path.Combine(path, fileName + "." + FileExtension);

            // GetChannelType rejects sets mixing voice and audio, so each file has one sample
            // rate. Setting StartPosition makes the item UserStarted; its file is created only
            // when a frame reaches that position.
            var record = new RecorderItem(filePath, channels, GetChannelType(channels), _recorderSettings, metadata);
            record.StartPosition = position;
            lock (_records)
            {
                Records.Add(record);
            }
            _log.Info(string.Format("Started recording of file {0}, position: {1}", filePath, record.StartPosition));
        }

        private ChannelType GetChannelType(HashSet<int> channels)
        {
            // Record channels are 0-based, so 1 is added before the 1-based range checks. Only the
            // lowest and highest members are tested: {3, 20} is voice, while {24, 26} throws
            // because 25 is voice and 27 audio. An empty set throws from Min.
            var minChannel = channels.Min() + 1;
            var maxChannel = channels.Max() + 1;

            if (RecorderV1.IsVoiceChannel(minChannel) && RecorderV1.IsVoiceChannel(maxChannel))
            {
                return ChannelType.Voice;
            }
            if (RecorderV1.IsAudioLqChannel(minChannel) && RecorderV1.IsAudioLqChannel(maxChannel))
            {
                return ChannelType.AudioLq;
            }
            throw new BackendException(string.Format("cannot mix channels: min {0}, max {1}", minChannel, maxChannel));
        }

        public void StopRecording(HashSet<int> channels, long position)
        {
            // The newest record of the set is the one that can still be running.
            var record = Records.LastOrDefault(x => x.ActiveChannels.SequenceEqual(channels));

            // SequenceEqual compares element by element in enumeration order, so a set whose
            // members enumerate in a different order finds no match and throws here.
            if (record == null)
            {
                throw new BackendException("cannot match record item with given sequence");
            }
            StopRecording(record, position);
        }

        public void StopRecording(RecorderItem record, long position)
        {
            // Only waiting or running items take a stop position; stopped or finished ones keep
            // theirs. The stop takes effect at the first frame at or beyond position.
            if (record.IsActive())
            {
                record.StopPosition = position;
                _log.InfoFormat("Stopped recording: {0} at position {1}", record.FilePath, position);
            }
        }

        public void StopRecordingAll(long position)
        {
            foreach (RecorderItem record in Records)
            {
                StopRecording(record, position);
            }
        }

        public List<RecorderItem> Records
        {
            get
            {
                lock (_records)
                {
                    return _records;
                }
            }
        }
        /// <summary>
        /// Unlike InProgressRecords, this leaves out UserStopped items still waiting for their stop
        /// frame.
        /// </summary>
        public List<RecorderItem> ActiveRecords
        {
            get
            {
                return Records.Where(x => x.IsActive()).ToList();
            }
        }

        public List<RecorderItem> InProgressRecords
        {
            get
            {
                return Records.Where(x => x.IsInProgress()).ToList();
            }
        }

        public void FrameCompleted(long readLogPosition)
        {
            lock (_records)
            {
                foreach (RecorderItem record in Records)
                {
                    // An item stopped at this frame writes nothing from it; one that starts here
                    // already gets this frame, since ApplyFrame only checks _started.
                    if (!record.CheckStartStopConditions(readLogPosition))
                    {
                        record.ApplyFrame(VoiceFrameBuffer, AudioFrameBuffer, ValidChannels);
                    }
                }
                // Only the flags are cleared, not the sample buffers, so a channel without fresh
                // data in the next frame is left out of the mix instead of repeating old samples.
                for (int i = 0; i < ValidChannels.Length; i++)
                {
                    ValidChannels[i] = false;
                }
            }
        }

        public abstract bool IsChannelRecorded(int channel);

        /// <summary>
        /// Channels should be in translated format, specific for each version
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="data"></param>
        /// <param name="size"></param>
        public abstract void ApplyData(int channel, byte[] data, uint size);

        public abstract void MissingChannelData(int channel);

        /// <summary>
        /// Channels should be in version 1 format - this method needs translation
        /// </summary>
        /// <param name="channels"></param>
        /// <param name="fileName"></param>
        /// <param name="metadata"></param>
        public abstract void StartRecording(HashSet<int> channels, string fileName, RecordMetadata metadata);

        public abstract void StopRecording(HashSet<int> channels);

        public abstract void StopRecordingAll();
    }
    public class RecorderV1 : RecorderBaseV1
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(RecorderV1));
        private readonly IBusReader _busReader;

        public RecorderV1(IBusReader reader)
		{
            _busReader = reader;
            // 25 voice rows of 40 samples, 4 audio rows of 160 samples, and 29 flags with audio
            // after voice.
            VoiceFrameBuffer = new short[NumberOfVoiceChannels, SamplesPerVoiceChannel];
            AudioFrameBuffer = new short[NumberOfAudioLqChannels, SamplesPerAudioLqChannel];
            ValidChannels = new bool[NumberOfVoiceChannels + NumberOfAudioLqChannels];
		}

        /// <summary>
        /// Channels - starting form 1 - in V1 version format
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="data"></param>
        /// <param name="size"></param>
        public override void ApplyData(int channel, byte[] data, uint size)
        {
            // E.g. channel 1 fills voice row 0 and flag 0, channel 26 fills audio row 0 and flag
            // 25. A payload of the wrong size leaves the flag unset, so that channel is skipped
            // for the frame.
            if (IsVoiceChannel(channel))
            {
                if (StoreVoiceChannelData(channel, data, size)) ValidChannels[channel-1] = true;
            }
            else if (IsAudioLqChannel(channel))
            {
                if (StoreAudioChannelData(channel, data, size)) ValidChannels[channel-1] = true;
            }
            else
            {
                _log.Error(string.Format("wrong channel number: {0}", channel));
            }
        }

        public override void MissingChannelData(int channel)
        {
        }

        /// <summary>
        /// Channels in version 1 format are supported
        /// </summary>
        /// <param name="channels"></param>
        /// <param name="fileName"></param>
        /// <param name="metadata"></param>
        public override void StartRecording(HashSet<int> channels, string fileName, RecordMetadata metadata)
        {
            // Incoming channels are translated first, and the reader's current offset becomes the
            // start position.
            var translated = ChannelTranslator.TranslateChannelsToVersion1(channels);
            var path = PathManager.Instance.GetRecordingPath();

            StartRecording(translated, fileName, path, _busReader.GetLogPosition(), metadata);
        }

        public override void StopRecording(HashSet<int> channels)
        {
            var translated = ChannelTranslator.TranslateChannelsToVersion1(channels);
            StopRecording(translated, _busReader.GetLogPosition());
        }

        public override void StopRecordingAll()
        {
            StopRecordingAll(_busReader.GetLogPosition());
        }

        private bool StoreVoiceChannelData(int channel, byte[] data, UInt32 size)
		{
			// Any other size is rejected; the 60 bytes form 20 groups of three, each packing two
			// 12-bit samples.
			if (size != BytesPerVoiceChannel) {
				_log.Error(string.Format("wrong data size for channel {0}: is {1} should be {2}", channel, size, BytesPerVoiceChannel));
				return false;
			}
			UInt32 index = 0;
			int frameIndex = 0;
			while (index < size) 
			{
				short sample;
			    // First byte of a group gives the low 8 bits; the low nibble of the middle byte
			    // gives the high 4.
			    if (index%3 == 0)
			    {
			        sample = (short)(data[index] + ((data[index + 1]&0x0F) << 8));
                }
			    else
			    {
			        // The middle byte only holds nibbles shared by both samples, so it yields no
			        // sample itself.
			        if (index%3 == 1)
			        {
			            index++;
			            continue;
			        }
                    // Third byte gives the low 8 bits and the middle byte's upper nibble the high
                    // 4; e.g. bytes 0x34, 0x12, 0xAB give 0x234 and 0x1AB.
                    sample = (short)(data[index] + ((data[index - 1]&0xF0) << 4));
			    }
                // Shifting left by 4 scales the 12-bit value to 16 bits and moves its sign bit to
                // bit 15: 0x234 becomes 0x2340 and 0xFFF becomes -16.
                VoiceFrameBuffer[channel-1, frameIndex++] = (short) (sample << 4);
                index ++;
            }
			if (frameIndex != SamplesPerVoiceChannel)
			{
                if(_log.IsDebugEnabled)
				    _log.Debug(string.Format("wrong sample count: expected {0}, current {1}", SamplesPerVoiceChannel, frameIndex));
			}
			return true;
		}

		private bool StoreAudioChannelData(int channel, byte[] data, UInt32 size)
		{
			if (size != BytesPerAudioChannel) {
                if (_log.IsDebugEnabled)
                {
                    _log.ErrorFormat("wrong data size for channel {0}: is {1} should be {2}", channel, size, BytesPerAudioChannel);
                }
				return false;
			}
			uint sampleIndex = 0;
			// Each byte pair is one little-endian 16-bit sample, e.g. 0x10, 0xFF gives 0xFF10,
			// which is -240; 320 bytes give 160 samples.
			while (sampleIndex < (size / 2))
			{
				var sample = (short) (data[2*sampleIndex] + (data[2*sampleIndex + 1] << 8));
				// Audio channels follow the 25 voice channels, so channel 26 lands in row 0.
				AudioFrameBuffer[channel - NumberOfVoiceChannels - 1, sampleIndex] = sample;
				sampleIndex++;
			}
			return true;
		}

        public static bool IsVoiceChannel(int channel)
        {
            // Voice channels are 1 to 25 and audio channels 26 to 29, both counted from 1.
            if (channel > 0 && channel <= NumberOfVoiceChannels)
                return true;

            return false;
        }

        public static bool IsAudioLqChannel(int channel)
        {
            if (channel > NumberOfVoiceChannels && channel <= (NumberOfVoiceChannels + NumberOfAudioLqChannels))
                return true;

            return false;
        }

        public override bool IsChannelRecorded(int channel)
        {
            var v1Channel = ChannelTranslator.TranslateChannelToVersion1(channel);
            // True when any waiting or running item contains the translated channel; stopped items
            // are not counted.
            return !(ActiveRecords.Where(x => x.ActiveChannels.Contains(v1Channel)).Count() == 0);
        }
    }

    /// <summary>
    /// Carries the base class's frame sizes and channel count to each RecorderItem so it can size
    /// mix buffers and map audio channels to buffer rows.
    /// </summary>
    public class RecorderSettings
    {
        public int AudioLqBytes { get; set; }

        public int VoiceBytes { get; set; }

        public int SamplesPerAudioLqChannel { get; set; }

        public uint SamplesPerVoiceChannel { get; set; }

        public int NumberOfVoiceChannels { get; set; }
    }

    /// <summary>
    /// One recording: a fixed set of 0-based channels of one type, written to one file and started
    /// and stopped at bus log positions checked on frame boundaries.
    /// </summary>
    public class RecorderItem
    {
        #region Fields

        private readonly HashSet<int> _channels;
        /// <summary>
        /// Created only when the start position is reached; null before that.
        /// </summary>
        public RecorderStreamer RecorderEngine;
        private readonly ChannelType _channelType;
        private static readonly ILog _log = LogManager.GetLogger(typeof(RecorderItem));
        private int _sampling;
        private bool _started;
        private readonly RecordMetadata _metadata;
        private readonly ChuckListForWave.WaveTagEditor _tagEditor;
        private readonly RecorderSettings _settings;


        public long StartPosition
        {
            get
            {
                return _startPosition;
            }
            set
            {
                _startPosition = value;
                // Only values from 0 up change Status, so -1 from the constructors or from
                // StopRecording clears the position and leaves the status as it is.
                if (value > -1)
                {
                    Status = RecordItemStatus.UserStarted;
                }
            }
        }

        public long StopPosition
        {
            get
            {
                return _stopPosition;
            }
            set
            {
                _stopPosition = value;
                if (value > -1)
                {
                    Status = RecordItemStatus.UserStopped;
                }
            }
        }

        /// <summary>
        /// this() runs first, setting both positions to -1 and Status to Default. _channelType and
        /// _channels must be set before ActiveChannels, whose setter fills the set and picks the
        /// sample rate from the type.
        /// </summary>
        public RecorderItem(string filePath, HashSet<int> activeChannels, ChannelType type, RecorderSettings settings, RecordMetadata metadata)
            : this()
        {
            _settings = settings;
            _channelType = type;
            _metadata = metadata;
            _channels = new HashSet<int>();
            FilePath = filePath;
            // The members are copied into this item's own set, so later changes to the caller's
            // set do not reach it.
            ActiveChannels = activeChannels;
            _tagEditor = ChuckListForWave.WaveTagEditor.Default;
            if (ActiveChannels.Count == 0)
            {
                throw new BackendException("channel count cannot be 0");
            }
        }

        #endregion

        #region Constructors/Destructors
        private long _startPosition = -1;
        private long _stopPosition = -1;

        private RecorderItem()
        {
            StartPosition = -1;
            StopPosition = -1;
            Status = RecordItemStatus.Default;
        }
        #endregion

        public RecordItemStatus Status { get; private set; }

        private void StartRecording()
        {
            _started = true;
            // A stop position set before the start is kept, so the item stops at the next frame
            // that reaches it.
            RecorderEngine = new RecorderStreamer(FilePath, _sampling);
            _log.DebugFormat("Started recording of {0}", FilePath);
            Status = RecordItemStatus.Running;
        }

        private void StopRecording()
        {
            _started = false;
            // Clearing the start keeps CheckStartStopConditions from starting this item again.
            StartPosition = -1;
            RecorderEngine.StopRecording();
            try
            {
                // Tags are written after the wave file is closed; a tagging failure is logged and
                // the file is kept.
                _tagEditor.UpdateWaveFileWithInfo(FilePath, ConvertMetadata(_metadata));
            }
            catch (Exception ex)
            {
                _log.Error("Cannot update metadata for file: " + FilePath, ex);
            }
            
            _log.DebugFormat("file {0} generated", FilePath);
            Status = RecordItemStatus.Finished;
        }

        private ChuckListForWave.WaveTagInfo ConvertMetadata(RecordMetadata metadata)
        {
            return new ChuckListForWave.WaveTagInfo
            {
                Album = metadata.Album,
                Author = metadata.Author,
                Title = metadata.Title
            };
        }

        public string FilePath { get; set; }

        public HashSet<int> ActiveChannels
        {
            get
            {
                return _channels;
            }
            private set
            {
                // The channel set can be filled only once; a second assignment throws.
                if (_channels.Count != 0) 
                    throw new BackendException("you cannot set the channels more then once");
                
                foreach (var ch in value)
                {
                    _channels.Add(ch);
                }
                _sampling = GetSampling();
            }
        }

        private int GetSampling()
        {
            switch (_channelType)
            {
                case ChannelType.Voice:
                    return RecorderBaseV1.VoiceChannelSampling;
                case ChannelType.AudioLq:
                    return RecorderBaseV1.AudioLqChannelSampling;
                default:
                    throw new BackendException("wrong channel type");
            }
        }

        public bool CheckStartStopConditions(long currentPosition)
        {
            // At most one transition happens per call, so an item starts at one frame and stops at
            // a later one at the earliest. True is returned only on the call that stops it.
            if (!_started)
            {
                if (StartPosition > -1 && StartPosition <= currentPosition)
                {
                    StartRecording();
                }
            }
            else
            {
                if (StopPosition > -1 && StopPosition <= currentPosition)
                {
                    StopRecording();
                    return true;
                }
            }
            return false;
        }

        public bool IsActive()
        {
            return Status == RecordItemStatus.UserStarted || Status == RecordItemStatus.Running;
        }

        public bool IsInProgress()
        {
            return Status == RecordItemStatus.UserStarted
                || Status == RecordItemStatus.Running
                || Status == RecordItemStatus.UserStopped;
        }

        public void ApplyFrame(short[,] voiceFrameBuffer, short[,] audioFrameBuffer, bool[] validChannels)
        {
            if(!_started)
                return;
            short[] buffer;
            if (_channelType == ChannelType.Voice)
            {

                // A fresh zeroed buffer each frame: invalid channels add nothing, and if none is
                // valid a silent frame is still written, keeping the file's timing intact.
                buffer = new short[_settings.SamplesPerVoiceChannel];
                foreach (var ch in _channels)
                {
                    if (!validChannels[ch])
                        continue;
                    for (uint i = 0; i < _settings.SamplesPerVoiceChannel; i++)
                    {
                        buffer[i] = AddWithSaturation(buffer[i], voiceFrameBuffer[ch, i]);
                    }
                }
            }
            else if (_channelType == ChannelType.AudioLq)
            {
                buffer = new short[_settings.SamplesPerAudioLqChannel];
                foreach (var ch in _channels)
                {
                    if (!validChannels[ch])
                        continue;
                    for (uint i = 0; i < _settings.SamplesPerAudioLqChannel; i++)
                    {
                        // Record channels are 0-based, so channel 25, the first audio channel,
                        // maps to row 0.
                        var audioRow = ch - _settings.NumberOfVoiceChannels;
                        buffer[i] = AddWithSaturation(buffer[i], audioFrameBuffer[audioRow, i]);
                    }
                }
            }
            else
            {
                throw new BackendException("Unhandled channel type");
            }
            RecorderEngine.AddSamples(buffer);
        }

        private static short AddWithSaturation(short sample1, short sample2)
        {
            // The shorts are added as int, so the sum cannot wrap; e.g. 30000 + 10000 = 40000 is
            // clamped to 32767 and -30000 plus -10000 to -32768.
            var res = sample1 + sample2;
            if (res > Int16.MaxValue)
                return Int16.MaxValue;
            if (res < Int16.MinValue)
                return Int16.MinValue;
            return (short) (sample1 + sample2);
        }
    }

    public class RecorderStreamer
    {
        private readonly WaveLibrary.WaveFile _file;

        public RecorderStreamer(string filePath, int sampling)
        {
            // Mono with 16-bit samples at the item's rate; the file is created as soon as the
            // streamer exists and closed by StopRecording.
            _file = new WaveLibrary.WaveFile(1, 16, sampling, filePath);
            _file.CreateFile();
        }

        public void AddSamples(short[] samples)
        {
            _file.ApplySamples(samples);
        }

        public void StopRecording()
        {
            _file.CloseFile();
        }
    }
}
