/*
 * Payload carrying a software revision and release as two 16-bit values parsed from a received
 * frame; serializing it is not implemented.
 */
namespace Dalrenex.Backend.Protocol.Packets
{
    public class SoftwareVersionPacket : PacketPayloadBase
    {

        public int SoftwareRevision { get; private set; }

        public int SoftwareRelease { get; private set; }

        public SoftwareVersionPacket(byte[] array, int offset)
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
            // Bytes 0–1 hold the revision and bytes 2–3 the release, each little-endian. For
            // example, {0x05, 0x00, 0x02, 0x01} gives revision 5 and release 0x0102, which is 258.
            SoftwareRelease = (ushort)(array[2 + offset] + (array[3 + offset] << 8));
            SoftwareRevision = (ushort)(array[0 + offset] + (array[1 + offset] << 8));
        }
    }
}
