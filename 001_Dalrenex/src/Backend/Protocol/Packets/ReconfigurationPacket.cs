/*
 * A payload type with no body: Size is 0, parsing reads nothing, and serializing throws
 * NotImplementedException.
 */
namespace Dalrenex.Backend.Protocol.Packets
{
    public class ReconfigurationPacket : PacketPayloadBase
    {
        public ReconfigurationPacket(byte[] array, int offset)
        {
            ParseFromArray(array, offset);
        }

        public override int Size
        {
            get { return 0; }
        }

        public override byte[] ToByteArray()
        {
            throw new System.NotImplementedException();
        }

        public override void ParseFromArray(byte[] array, int offset)
        {
        }
    }
}
