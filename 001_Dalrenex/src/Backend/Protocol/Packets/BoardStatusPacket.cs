namespace Dalrenex.Backend.Protocol.Packets
{
    /// <summary>
    /// The status of one V2 board. Layout (2 bytes): byte 0 is the 0-based board number, byte 1
    /// the buttons, bit 0 the left station's and bit 1 the right station's.
    /// </summary>
    public class BoardStatusPacket : PacketPayloadBase
    {
        public int BoardId { get; private set; }

        public bool LeftButtonActive { get; private set; }

        public bool RightButtonActive { get; private set; }

        public BoardStatusPacket(byte[] array, int offset)
        {
            ParseFromArray(array, offset);
        }

        public override int Size
        {
            get { return 2; }
        }

        public override byte[] ToByteArray()
        {
            return new[] { (byte)BoardId, (byte)((LeftButtonActive ? 1 : 0) | (RightButtonActive ? 2 : 0)) };
        }

        public override void ParseFromArray(byte[] array, int offset)
        {
            BoardId = array[offset];
            LeftButtonActive = (array[offset + 1] & 1) != 0;
            RightButtonActive = (array[offset + 1] & 2) != 0;
        }

        public override string ToString()
        {
            return string.Format("board {0}, left {1}, right {2}", BoardId, LeftButtonActive, RightButtonActive);
        }
    }
}
