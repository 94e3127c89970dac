/*
 * Replays bus traffic from a file in the app data folder on a background thread, decoding it
 * packet by packet through Rs485 and handing the results to an IRecorder. The thread notes the
 * stream offset before each read. Configuration and general settings packets report that offset to
 * the recorder as a frame boundary. Microphone synch packets pick the channel and size of the raw
 * payload that follows, and that payload is routed to the recorder under the last synch channel.
 * StartInterpreter creates the reader, packet log and decoder, so it must run before
 * StopInterpreter or any callback; packet text goes to bus_packets.log.
 */
using System;
using System.IO;
using System.Text;
using log4net;
using Dalrenex.Transport;

namespace Dalrenex.Backend
{
    public class BusInterpreter
    {
        protected const int BytesPerRead = 1000;
        public const uint VoiceChannelBytesV1 = 60;
        public const uint VoiceChannelBytesV2 = 40;
        public const uint AudioLqChannelBytes = 320;
        public const uint AudioHqChannelBytes = 480;

        /// <summary>
        /// Created in StartInterpreter; Reader is used by the interpreter loop and closed by
        /// StopInterpreter.
        /// </summary>
        protected FileStream ReadStream;
        protected BinaryReader Reader;
        protected FileLog PacketLog;
        protected Rs485 Rs485Raw;
        private readonly IRecorder _recorder;
        private System.Threading.Thread _interpreterThread;
        /// <summary>
        /// Channel number from the most recent synch packet; raw payloads are credited to it, and 0
        /// means no channel is pending.
        /// </summary>
        private int _lastSynchPacket;
        private static readonly ILog _log = LogManager.GetLogger(typeof(Transporter));
        /// <summary>
        /// Offset where the packet now being decoded began; recorders read it through
        /// GetLogPosition and FrameCompleted receives it, so record start and stop positions and
        /// frame boundaries share one scale.
        /// </summary>
        private long _logPosition;
        public long GetLogPosition()
        {
            return _logPosition;
        }

        public BusInterpreter(IRecorder rec)
        {
            _recorder = rec;
        }

        public void StopInterpreter()
        {
            // Abort ends the endless loop and Join waits for it before the reader is closed, so
            // the loop is never left reading a closed stream.
            if (_interpreterThread != null)
            {
                _interpreterThread.Abort();
                _interpreterThread.Join();
                _interpreterThread = null;
                Reader.Close();
            }
        }

        public void StartInterpreter()
        {
            // Only one interpreter thread may run; a second call before StopInterpreter throws.
            if (_interpreterThread != null)
            {
                throw new BackendException("Interpreter process already started");
            }
            var appData = PathManager.Instance.GetAppDataPath();

            var readFilePath = Path.Combine(appData, BusReader.FileNameInterpreter);
            // FileShare.ReadWrite lets a writer keep appending while this stream reads;
            // OpenOrCreate gives an empty file if none exists, which the loop then polls.
            ReadStream = File.Open(readFilePath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite);
            Reader = new BinaryReader(ReadStream);

            var logFilePath = Path.Combine(appData, "bus_packets.log");
            PacketLog = new FileLog(logFilePath);
            PacketLog.WriteLine(string.Format("Logging started {0}", DateTime.Now));

            // The three callbacks receive decoded packets, the raw payload following a synch
            // packet, and protocol errors.
            Rs485Raw = new Rs485(DataPacketReceived, RawDataReceived, ErrorReceived);

            RunInterpreter();
        }

        protected virtual void RunInterpreter()
        {
            // A background thread, so it does not keep the process alive on exit.
            _interpreterThread = new System.Threading.Thread(InterpreterProcess)
            {
                Name = "protocolInterpreter",
                IsBackground = true
            };
            _interpreterThread.Start();

        }

        protected virtual void InterpreterProcess()
        {
            while (true)
            {
                try
                {
                    // Saved before each read so that a packet cut off at the current end of the
                    // file can be read again whole.
                    _logPosition = Reader.BaseStream.Position;
                    Rs485Raw.ReadPacketFromStream(Reader);
                }
                catch (EndOfStreamException)
                {
                    try
                    {
                        // Rewinding to the start of the incomplete packet and sleeping 100 ms
                        // polls the file for more data; without the seek the partial bytes would
                        // be consumed and decoding would resume in the middle of a packet.
                        Reader.BaseStream.Seek(_logPosition, SeekOrigin.Begin);
                    }
                    catch (Exception ex)
                    {
                        _log.Error("Cannot seek the stream:", ex);
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        // Step  on packet reading
        public uint DataPacketReceived(byte[] packet, uint size)
        {
            // Returns the number of raw payload bytes expected after a synch packet, and 0 for
            // every other packet or a rejected channel. packet[0] is the command byte and
            // packet[1] the device or channel number.
            switch (packet[0])
            {
                case (byte)Rs485.Cmd.CfgRq:
                case (byte)Rs485.Cmd.CfgRs:
                    // Config requests and responses close a frame: the recorder gets the offset
                    // where this packet began and mixes the channel data gathered since the
                    // previous boundary.
                    _recorder.FrameCompleted(_logPosition);
                    if (FileLog.Enabled)
                    {
                        PacketLog.Write(string.Format("config for {0:d2}: ", packet[1]));
                        // Payload starts at index 2 because packet[1] is printed above as the
                        // device number.
                        for (uint i = 2; i < size; i++)
                        {
                            PacketLog.Write(string.Format("{0,2:X},", packet[i]));
                        }
                        PacketLog.WriteLine("");
                    }
                    break;

                case (byte)Rs485.Cmd.MicSynchNew:
                    // Newer synch format: channels 1 to 33 carry 40 bytes of voice and 34 to 37
                    // carry 320 bytes of low-quality audio; e.g. channel 35 returns 320.
                    var channelNumberA = packet[1];
                    // Stored before the range checks, so even a rejected number replaces the
                    // previous channel; RawDataReceived then accepts only 1 to 37.
                    _lastSynchPacket = channelNumberA;
                    PacketLog.WriteLine(string.Format("synch packet for {0:d2}", channelNumberA));
                    // voice
                    if (channelNumberA == 0)
                    {
                        PacketLog.WriteLine("channel number cannot be 0");
                        return 0;
                    }
                    if (channelNumberA <= 33)
                    {
                        return VoiceChannelBytesV2;
                    }
                    // lq audio
                    if (channelNumberA <= 37)
                    {
                        return AudioLqChannelBytes;
                    }
                    PacketLog.WriteLine(string.Format("channel number cannot be greater then {0}", AudioLqChannelBytes));
                    return 0;

                case (byte)Rs485.Cmd.MicSynch:
                    // Older synch format: 1 to 25 are voice with 60 bytes, 26 to 29 low-quality
                    // audio with 320 and 30 to 32 high-quality audio with 480; e.g. channel 30
                    // returns 480 and channel 33 returns 0.
                    var channelNumberB = packet[1];
                    _lastSynchPacket = channelNumberB;
                    PacketLog.WriteLine(string.Format("synch packet for {0:d2}", channelNumberB));
                    // voice
                    if (channelNumberB == 0)
                    {
                        PacketLog.WriteLine("channel number cannot be 0");
                        return 0;
                    }
                    if (channelNumberB <= 25)
                    {
                        return VoiceChannelBytesV1;
                    }
                    // lq audio
                    if (channelNumberB <= 29)
                    {
                        return AudioLqChannelBytes;
                    }
                    // hq audio
                    if (channelNumberB <= 32)
                    {
                        return AudioHqChannelBytes;
                    }
                    PacketLog.WriteLine(string.Format("channel number cannot be greater then {0}", AudioHqChannelBytes));
                    return 0;

                // general
                case (byte)Rs485.Cmd.CfgKan:
                    // General settings packets close a frame just like config packets; status
                    // packets below do not.
                    _recorder.FrameCompleted(_logPosition);
                    if (FileLog.Enabled)
                    {
                        PacketLog.Write("general settings packet: ");
                        for (uint i = 1; i < size; i++)
                        {
                            PacketLog.Write(string.Format(" {0,2:X},", packet[i]));
                        }
                        PacketLog.WriteLine("");
                    }
                    break;

                // status message
                case (byte)Rs485.Cmd.Status:
                    if (FileLog.Enabled)
                    {
                        PacketLog.Write(string.Format("status packet from {0:d2}:", packet[1]));
                        for (uint i = 1; i < size; i++)
                        {
                            PacketLog.Write(string.Format(" {0,2:X},", packet[i]));
                        }
                        PacketLog.WriteLine("");
                    }
                    break;

                default:
                    if (FileLog.Enabled)
                    {
                        PacketLog.WriteLine(string.Format("unknown {0} packet", packet[0]));
                    }
                    break;
            }
            return 0;
        }

        // Step two on data packet
        private void RawDataReceived(byte[] packet, uint size)
        {
            // Payloads are forwarded only while a synch channel from 1 to 37 is pending; after
            // RawDataMissing resets it to 0 they are dropped until the next synch packet.
            if (_lastSynchPacket > 0 && _lastSynchPacket <= 37)
            {
                if (FileLog.Enabled)
                {
                    PacketLog.WriteLine(string.Format("raw data for channel {0:d2}", _lastSynchPacket));
                }
                _recorder.ApplyData(_lastSynchPacket, packet, size);
            }
        }

        private void ErrorReceived(ProtocolError error, byte[] packet, uint size, params int[] errorData)
        {
            switch (error)
            {
                case ProtocolError.DoubleStartByte:
                    PacketLog.WriteLine("double start byte received");
                    break;
                case ProtocolError.TrashDataReceived:
                    // A lone zero byte is ignored without logging.
                    if (size == 1 && packet[0] == 0) return;
                    var bytes = new byte[size];
                    Array.Copy(packet, bytes, size);
                    // Copying exactly size bytes keeps unused buffer bytes out of the logged ASCII
                    // text.
                    var message = System.Text.Encoding.ASCII.GetString(bytes);
                    PacketLog.WriteLine("trash data received:");
                    PacketLog.Write(message);
                    PacketLog.WriteLine("");
                    break;
                case ProtocolError.CrcError:
                    // errorData holds the computed CRC first and the received CRC second.
                    PacketLog.WriteLine(string.Format("received packet with crc error: length {0}, calcedCrc 0x{1:X}, receivedCrc 0x{2:X}, packet: {3}",
                                                   size, errorData[0], errorData[1], Logger.ToAsciiCodes(packet, (int)size)));
                    break;
                case ProtocolError.RawDataMissing:
                    // The recorder learns which channel lost its payload, then the channel is
                    // cleared so later raw data is not credited to it.
                    _recorder.MissingChannelData(_lastSynchPacket);
                    PacketLog.WriteLine(string.Format("missing raw audio packet for {0:d2}", _lastSynchPacket));
                    _lastSynchPacket = 0;
                    break;
                default:
                    PacketLog.WriteLine("Wrong protocol error value");
                    break;
            }
        }
    }
}
