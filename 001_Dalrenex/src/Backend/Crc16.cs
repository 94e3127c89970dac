/*
 * Computes a table-driven CRC-16 over byte arrays with the reflected polynomial 0xA001, starting
 * from 0 and with no final XOR. The constructor fills a 256-entry table once, and every checksum
 * method then folds in each byte with one table lookup. The result is byte-swapped when the
 * instance was built with bigEndian. The Bytes variants turn the result into two bytes with
 * BitConverter.
 */
using System;
using Dalrenex.Backend.Protocol;

namespace Dalrenex.Backend
{
    /// <summary>
    /// CRC-16 using reverse polynomial 0xA001
    ///
    /// Generic CRC-16 calculation
    /// ANSI X3.66 CRC 16 polynum= X**16 + X**15 + X**2 + 1
    /// binary number= 1  1000 0000 0000 0101 =8005 hex
    /// reversed     = 1010 0000 0000 0001 = A001 hex
    ///
    /// CRC ccitt:  poly = 1 0001 0000 0010 0001  reverse: 1000 0100 0000 1000 = 8408 hex
    /// Alternative: poly = 1  0000 1000 0000 0111  reverse: 1110 0000 0001 0000 = E010
    /// </summary>
    public class Crc16
    {
        private const ushort Polynomial = 0xA001;
        /// <summary>
        /// Holds one entry for each possible byte value; the constructor fills it and afterwards it
        /// is only read.
        /// </summary>
        private readonly ushort[] _table = new ushort[256];

        private readonly bool _bigEndian;

        private ushort ConvertEndianness(ushort input)
        {
            if (_bigEndian)
            {
                return EndianConverter.SwapUInt16(input);
            }

            return input;
        }

        public Crc16(bool bigEndian)
        {
            _bigEndian = bigEndian;

            ushort value;
            ushort temp;
            // For each byte value, runs eight shift steps and XORs in the polynomial whenever the
            // low bit being shifted out is 1. For example, i = 1 steps through 0xA001, 0xF001,
            // 0xD801, 0xCC01, 0xC601, 0xC301 and 0xC181, ending at 0xC0C1.
            for (ushort i = 0; i < _table.Length; ++i)
            {
                value = 0;
                temp = i;
                for (byte j = 0; j < 8; ++j)
                {
                    if (((value ^ temp) & 0x0001) != 0)
                    {
                        value = (ushort)((value >> 1) ^ Polynomial);
                    }
                    else
                    {
                        value >>= 1;
                    }
                    temp >>= 1;
                }
                _table[i] = value;
            }
        }

        public ushort ComputeChecksum(byte[] bytes)
        {
            ushort crc = 0;
            for (int i = 0; i < bytes.Length; ++i)
            {
                // The byte cast keeps the low byte of crc XOR the input, which selects the table
                // entry; an empty array returns 0.
                byte index = (byte)(crc ^ bytes[i]);
                crc = (ushort)((crc >> 8) ^ _table[index]);
            }

            return ConvertEndianness(crc);
        }

        public ushort ComputeChecksumWithOffset(byte[] bytes, int offset, int length)
        {
            ushort crc = 0;
            // The loop runs from offset up to but not including length, so length acts as an end
            // position: offset 2 with length 6 covers bytes 2 to 5.
            for (int i = offset; i < length; ++i)
            {
                byte index = (byte)(crc ^ bytes[i]);
                crc = (ushort)((crc >> 8) ^ _table[index]);
            }

            return ConvertEndianness(crc);
        }

        public ushort ComputeChecksumWithOffsetAndHeader(byte header, byte[] bytes, int offset, int length)
        {
            ushort crc = 0;

            // The header byte is folded in first, as if it sat before bytes[offset]; since crc
            // starts at 0, this step yields table[header].
            var index = (byte)(crc ^ header);
            crc = (ushort)((crc >> 8) ^ _table[index]);

            for (int i = offset; i < length; ++i)
            {
                index = (byte)(crc ^ bytes[i]);
                crc = (ushort)((crc >> 8) ^ _table[index]);
            }

            return ConvertEndianness(crc);
        }

        public byte[] ComputeChecksumBytesWithOffset(byte[] bytes, int offset, int length)
        {
            ushort value = ComputeChecksumWithOffset(bytes, offset, length);
            // GetBytes uses the machine's byte order. On a little-endian machine, a bigEndian
            // instance turns 0x1234 into 0x3412 and then into the bytes 0x12, 0x34, high byte
            // first.
            return BitConverter.GetBytes(value);
        }

        public byte[] ComputeChecksumBytesWithOffsetAndHeader(byte header, byte[] bytes, int offset, int length)
        {
            ushort value = ComputeChecksumWithOffsetAndHeader(header, bytes, offset, length);
            return BitConverter.GetBytes(value);
        }

        public byte[] ComputeChecksumBytes(byte[] bytes)
        {
            ushort value = ComputeChecksum(bytes);
            return BitConverter.GetBytes(value);
        }
    }
}
