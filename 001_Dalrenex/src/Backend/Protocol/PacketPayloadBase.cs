/*
 * Base of the packet payloads: each type supplies its size, serialization and offset-based
 * parsing, and the base adds parsing from offset 0 and a spaced hex dump such as "03 01".
 */
using System.Linq;

namespace Dalrenex.Backend.Protocol
{
    public abstract class PacketPayloadBase : IPacketPayload
    {
        public abstract int Size { get; }

        public abstract byte[] ToByteArray();

        public abstract void ParseFromArray(byte[] array, int offset);

        public void ParseFromArray(byte[] array)
        {
            ParseFromArray(array, 0);
        }

        public string ToArrayString()
        {
            return string.Join(" ", ToByteArray().Select(b => b.ToString("X2")));
        }
    }
}
