/*
 * Decodes a presence bitmask from a received packet into the set of device ids it reports. The
 * constructor parses at once, and the number of bytes left after the offset picks the layout: 4
 * bytes is the first format and 8 bytes the second. Any other length is logged and leaves Devices
 * empty. Each low bit stands for a left/right pair of ids, and three higher bits add the ids 32,
 * 34–35 and 36–37.
 */
using System;
using System.Collections.Generic;
using log4net;

namespace Dalrenex.Backend.Protocol
{
    public class PresentDevicesPacket : PacketPayloadBase
    {
        private static readonly ILog _log = LogManager.GetLogger("PresentDevicesPacket");

        public HashSet<Int32> Devices
        {
            get
            {
                return _devices;
            }
        }
        private readonly HashSet<Int32> _devices = new HashSet<Int32>();

        /// <summary>
        /// True only when the 8-byte layout was parsed.
        /// </summary>
        public bool IsVersion2 { get; private set; }

        public PresentDevicesPacket(byte[] array, int offset)
        {
            ParseFromArray(array, offset);
        }

        public override int Size
        {
            get
            {
                // Evaluates to 2*2*12/8 + 2 = 8.
                return 2 * 2 * 12 / 8 + 2;
            }
        }

        /// <summary>
        /// The packet is only parsed here, never serialized, so this always throws.
        /// </summary>
        public override byte[] ToByteArray()
        {
            throw new NotSupportedException();
        }

        void ParseV1Packet(byte[] packet, int offset)
        {
            // Assembles four bytes little-endian, lowest byte first, whatever the platform byte
            // order.
            UInt32 aux = (UInt32)(packet[(offset)] + (packet[(offset + 1)] << 8) + (packet[(offset + 2)] << 16) + (packet[(offset + 3)] << 24));
            // Bit i covers ids 2i and 2i+1, so bits 0–11 give ids 0–23; e.g. aux = 0x1001 yields
            // ids 0, 1 and 32.
            for (int i = 0; i < 12; i++)
            {
                if ((aux & (1 << i)) != 0)
                {
                    _devices.Add(2 * i);
                    _devices.Add(2 * i + 1);
                }
            }
            if ((aux & (1 << 12)) != 0)
            {
                _devices.Add(32);
            }
            if ((aux & (1 << 13)) != 0)
            {
                _devices.Add(34);
                _devices.Add(35);
            }
            if ((aux & (1 << 14)) != 0)
            {
                _devices.Add(36);
                _devices.Add(37);
            }
        }

        void ParseV2Packet(byte[] packet, int offset)
        {
            UInt64 aux = BitConverter.ToUInt64(packet, offset);
            // Same scheme widened to 16 pair bits (ids 0–31), so the three special bits move from
            // 12–14 to 16–18.
            for (int i = 0; i < 16; i++)
            {
                if ((aux & (1ul << i)) != 0)
                {
                    _devices.Add(2 * i);
                    _devices.Add(2 * i + 1);
                }
            }
            if ((aux & (1ul << 16)) != 0)
            {
                _devices.Add(32);
            }
            if ((aux & (1ul << 17)) != 0)
            {
                _devices.Add(34);
                _devices.Add(35);
            }
            if ((aux & (1ul << 18)) != 0)
            {
                _devices.Add(36);
                _devices.Add(37);
            }
        }

        public override void ParseFromArray(byte[] packet, int offset)
        {
            // Only the byte count after offset selects the format; the contents are not checked.
            if (packet.Length - offset == 4)
            {
                ParseV1Packet(packet, offset);
            }
            else if (packet.Length - offset == 8)
            {
                IsVersion2 = true;
                ParseV2Packet(packet, offset);
            }
            else
            {
                _log.ErrorFormat("Wrong packet size: {0}", packet.Length);
            }
        }
    }
}
