/*
 * Payload holding a four-byte device serial number, parsed from a received frame; serializing it
 * is not implemented.
 */
namespace Dalrenex.Backend.Protocol.Packets
{
    public class SerialNumberPacket : PacketPayloadBase
    {
        public uint SerialNumber { get; private set; }

        public SerialNumberPacket(byte[] array, int offset)
        {
            ParseFromArray(array, offset);
        }

        public override int Size
        {
            get { return 4; }
        }

        public override byte[] ToByteArray()
        {
            throw new System.NotImplementedException();
        }

        public override void ParseFromArray(byte[] array, int offset)
        {
            // Reads four bytes little-endian: {0x78, 0x56, 0x34, 0x12} gives 0x12345678. The array
            // must hold offset + 3.
            SerialNumber = array[offset] + ((uint) array[offset + 1] << 8) + ((uint) array[offset + 2] << 16) + ((uint) array[offset + 3] << 24);
        }
    }
}
