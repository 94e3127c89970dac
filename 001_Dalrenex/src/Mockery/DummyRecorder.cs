using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dalrenex.Backend;

namespace Dalrenex.Mockery
{
    /// <summary>
    /// The recorder of demo mode: it writes no audio, but keeps the records started through it,
    /// in the channel numbers it was given.
    /// </summary>
    public class DummyRecorder : IRecorder
    {
        private readonly List<RecorderItem> _records = new List<RecorderItem>();

        public void ApplyData(int channel, byte[] data, uint size)
        {
        }

        public void FrameCompleted(long readLogPosition)
        {
        }

        public void MissingChannelData(int channel)
        {
        }

        public void StartRecording(HashSet<int> channels, string fileName, RecordMetadata metadata)
        {
            var path = Path.Combine(Path.GetTempPath(), fileName + "." + RecorderBaseV1.FileExtension);
            // The positions are 0 because demo mode reads no bus data.
            _records.Add(new RecorderItem(path, channels, ChannelType.Voice, new RecorderSettings(), metadata) { StartPosition = 0 });
        }

        public void StopRecording(HashSet<int> channels)
        {
            // Only records whose channel set equals channels exactly stop; a subset or superset
            // keeps running.
            foreach (var record in ActiveRecords.Where(x => x.ActiveChannels.SetEquals(channels)))
            {
                record.StopPosition = 0;
            }
        }

        public void StopRecordingAll()
        {
            foreach (var record in ActiveRecords)
            {
                record.StopPosition = 0;
            }
        }

        public List<RecorderItem> Records
        {
            get { return _records; }
        }

        public List<RecorderItem> ActiveRecords
        {
            // A new list on each get, so setting StopPosition while looping over it does not
            // disturb the loop.
            get { return _records.Where(x => x.IsActive()).ToList(); }
        }

        public bool IsChannelRecorded(int channel)
        {
            return ActiveRecords.Any(x => x.ActiveChannels.Contains(channel));
        }
    }
}
