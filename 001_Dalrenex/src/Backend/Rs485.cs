using System;
using System.IO;
using Dalrenex.Backend.Protocol;

namespace Dalrenex.Backend
{
    /// <summary>
    /// Reads the audio bus stream: a packet framed as ApProtocol frames it (start byte, CRC, body,
    /// end byte), and, when the data callback asks for N bytes, N raw bytes right after it, escaped
    /// as in a frame. A start byte met before the N bytes are read means the raw data is missing:
    /// RawDataMissing is reported and that start byte begins the next packet.
    /// </summary>
    public class Rs485
    {
        /// <summary>
        /// CfgRq and Status take the values of Rs485Header.Config and GetStatusOfDevice. No file
        /// gives the others; they are chosen here, apart from every Rs485Header value.
        /// </summary>
        public enum Cmd : byte
        {
            CfgRq = Rs485Header.Config,
            CfgRs = 0xA0,
            MicSynch = 0x30,
            MicSynchNew = 0x31,
            CfgKan = 0x27,
            Status = Rs485Header.GetStatusOfDevice
        }

        public delegate uint DataPacketHandler(byte[] packet, uint size);

        public delegate void ErrorHandler(ProtocolError error, byte[] packet, uint size, params int[] errorData);

        private readonly DataPacketHandler _dataPacket;
        private readonly DataReceivedHandler _rawData;
        private readonly ErrorHandler _error;
        private readonly ApProtocol _protocol;
        private byte[] _packet;

        public Rs485(DataPacketHandler dataPacket, DataReceivedHandler rawData, ErrorHandler error)
        {
            _dataPacket = dataPacket;
            _rawData = rawData;
            _error = error;
            _protocol = new ApProtocol(PacketReceived, FrameError);
        }

        private void PacketReceived(byte[] packet, int size)
        {
            _packet = new byte[size];
            Array.Copy(packet, _packet, size);
        }

        private void FrameError(Protocol.ProtocolError error, byte[] payload, int size, params int[] errorData)
        {
            _error((ProtocolError)(int)error, payload, (uint)size, errorData);
        }

        public void ReadPacketFromStream(BinaryReader br)
        {
            _packet = null;
            _protocol.ReadPacketFromStream(br);
            if (_packet == null || _packet.Length == 0)
            {
                return;
            }
            var rawSize = _dataPacket(_packet, (uint)_packet.Length);
            if (rawSize == 0)
            {
                return;
            }
            var raw = new byte[rawSize];
            for (int i = 0; i < rawSize; i++)
            {
                var value = br.ReadByte();
                if (value == ApProtocol.BeginChar)
                {
                    br.BaseStream.Seek(-1, SeekOrigin.Current);
                    _error(ProtocolError.RawDataMissing, raw, (uint)i);
                    return;
                }
                raw[i] = value == ApProtocol.EscapeChar ? (byte)(br.ReadByte() ^ 0x20) : value;
            }
            _rawData(raw, rawSize);
        }
    }
}
