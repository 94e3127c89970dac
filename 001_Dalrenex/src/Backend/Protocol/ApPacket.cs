/*
 * Decodes one de-framed packet: the first byte picks the packet type, and a switch builds the
 * matching payload class, which parses the rest of the same array in place. A command byte with no
 * payload class throws BackendException, so unexpected traffic reaches the caller as an exception.
 */
using System;
using Dalrenex.Backend.Protocol.Packets;

namespace Dalrenex.Backend.Protocol
{
    /// <summary>
    /// A de-framed packet: content[offset] is the command byte, the payload follows it. The
    /// payload parses the same array from offset + 1, so PresentDevicesPacket sees how many bytes
    /// are left.
    /// </summary>
    public class ApPacket
    {
        public ApPacketType Command { get; private set; }

        public PacketPayloadBase Payload { get; private set; }

        public ApPacket(byte[] content, int offset)
        {
            // Any byte value casts to the enum; the switch below rejects values it has no payload
            // for.
            Command = (ApPacketType)content[offset];
            Payload = CreatePayload(Command, content, offset + 1);
        }

        private static PacketPayloadBase CreatePayload(ApPacketType command, byte[] content, int offset)
        {
            switch (command)
            {
                case ApPacketType.PresentDevicesPacket:
                    return new PresentDevicesPacket(content, offset);
                case ApPacketType.BoardStatusPacket:
                    return new BoardStatusPacket(content, offset);
                case ApPacketType.SerialNumberPacket:
                    return new SerialNumberPacket(content, offset);
                case ApPacketType.SoftwareVersionPacket:
                    return new SoftwareVersionPacket(content, offset);
                case ApPacketType.ReconfigurationRequestPacket:
                    return new ReconfigurationPacket(content, offset);
                default:
                    // The hex format shows the raw byte: a command byte of 7 reads as "Unknown
                    // packet command: 0x07".
                    throw new BackendException(string.Format("Unknown packet command: 0x{0:X2}", (byte)command));
            }
        }

        public override string ToString()
        {
            // The payload's ToString supplies the parsed fields, for instance "board 2, left True,
            // right False" for a board status.
            return string.Format("ApPacket {0} (0x{1:X2}): {2}", Command, (byte)Command, Payload);
        }
    }
}
