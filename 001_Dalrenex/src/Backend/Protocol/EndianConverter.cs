/*
 * Converts unsigned integers to and from byte arrays in a chosen byte order, and swaps bytes
 * within a value. ToByteArray starts from BitConverter's machine order and reverses it for
 * big-endian, so it relies on that order being little-endian. The readers assemble the value with
 * shifts, so they don't depend on machine order.
 */
using System;

namespace Dalrenex.Backend.Protocol
{
    public static class EndianConverter
    {
        public static byte[] ToByteArray(uint value, bool asBigEndian)
        {
            byte[] array = BitConverter.GetBytes(value);

            if (asBigEndian)
            {
                Array.Reverse(array);
            }

            return array;
        }

        public static byte[] ToByteArray(ushort value, bool asBigEndian)
        {
            byte[] array = BitConverter.GetBytes(value);

            if (asBigEndian)
            {
                Array.Reverse(array);
            }

            return array;
        }

        public static ushort ToUInt16(byte[] array, bool asBigEndian)
        {
            return ToUInt16(array, 0, asBigEndian);
        }

        public static uint ToUInt32(byte[] array, bool asBigEndian)
        {
            return ToUInt32(array, 0, asBigEndian);
        }



        /// <summary>
        /// Copies four bytes from index and reverses them for little-endian so that arrayLocal[0]
        /// is the most significant byte. For bytes {0x01, 0x02, 0x03, 0x04} this gives 0x04030201
        /// as little-endian and 0x01020304 as big-endian; fewer than four bytes from index makes
        /// Array.Copy throw.
        /// </summary>
        public static uint ToUInt32(byte[] array, int index, bool asBigEndian)
        {
            byte[] arrayLocal = new byte[4];
            Array.Copy(array, index, arrayLocal, 0, 4);
            if (!asBigEndian)
            {
                Array.Reverse(arrayLocal);
            }

            return (uint)((arrayLocal[0] << 24) | (arrayLocal[1] << 16) | (arrayLocal[2] << 8) | arrayLocal[3]);
        }

        /// <summary>
        /// For bytes {0x34, 0x12}, little-endian gives 0x1234 and big-endian gives 0x3412.
        /// </summary>
        public static ushort ToUInt16(byte[] array, int index, bool asBigEndian)
        {
            byte[] arrayLocal = new byte[2];
            Array.Copy(array, index, arrayLocal, 0, 2);
            if (!asBigEndian)
            {
                Array.Reverse(arrayLocal);
            }

            return (ushort)((arrayLocal[0] << 8) | arrayLocal[1]);
        }


        /// <summary>
        /// Swaps the two bytes, e.g. 0x1234 becomes 0x3412.
        /// </summary>
        public static ushort SwapUInt16(ushort inValue)
        {
            return (ushort)(((inValue & 0xff00) >> 8) |
                     ((inValue & 0x00ff) << 8));
        }

        // Swap bytes in 32 bit value.
        public static uint SwapUInt32(uint inValue)
        {
            // For example, 0x11223344 becomes 0x44332211.
            return ((inValue & 0xff000000) >> 24) | ((inValue & 0x00ff0000) >> 8) | ((inValue & 0x0000ff00) << 8) | ((inValue & 0x000000ff) << 24);
        }
    }
}
