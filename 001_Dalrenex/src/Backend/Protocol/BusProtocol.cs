/*
 * Defines the byte codes and callback shapes of the serial bus protocol: command header bytes,
 * reply packet types, parse error kinds, and the payload contract that packet bodies implement to
 * convert to and from byte arrays.
 */
namespace Dalrenex.Backend.Protocol
{
    public enum ApPacketType : byte
    {
        PresentDevicesPacket = (byte)(0x40), // from 0x40 to 0x7F
        BoardStatusPacket = (byte)(0x41),
        SerialNumberPacket = (byte)(0x42),
        SoftwareVersionPacket = (byte)(0x43),
        ReconfigurationRequestPacket = (byte)(0x44),
        /// <summary>
        /// The three request types reuse header bytes 0x40, 0x42 and 0x43, so each request equals
        /// its reply type; for example SerialNumberRequestPacket and SerialNumberPacket are both
        /// 0x42.
        /// </summary>
        PresentDevicesRequest = Rs485Header.GetNumberOfDevices,
        SerialNumberRequestPacket = Rs485Header.GetSerialNumber,
        SoftwareVersionRequestPacket = Rs485Header.GetSoftwareVersion,
    };

    public enum Rs485Header : byte
    {
        Config = 0x20,
        SwitchBuffers = 0x21,
        SwitchBuffersWithTrans = 0x22,
        MuteDevice = 0x23,
        UnmuteDevice = 0x24,
        MuteAllDevices = 0x25,
        UnmuteAllDevices = 0x26,
        GetNumberOfDevices = 0x40,
        GetStatusOfDevice = 0x41,
        GetSerialNumber = 0x42,
        GetSoftwareVersion = 0x43,
        ReconfigurationRequest = 0x44,
        ResetIndication = 0x45,
    };

    public enum ProtocolError
    {
        DoubleStartByte,
        TrashDataReceived,
        DataPacketToLong,
        TrashToLong,
        RawPacketToLong,
        CrcError
    };

    public delegate void ErrorReceivedHandler(string message);

    public delegate void PacketReceivedHandler(ApPacket packet);

    public delegate void PacketSentHandler(object sender, ApPacket packet);

    public interface IPacketPayload
    {
        byte[] ToByteArray();
        void ParseFromArray(byte[] array);
        /// <summary>
        /// The offset overload starts reading at the given index, so a payload can be parsed where
        /// it sits inside a larger buffer.
        /// </summary>
        void ParseFromArray(byte[] array, int offset);
        int Size { get; }
        string ToArrayString();
    }
}
