/*
 * Formatting helpers that turn arrays into hex or decimal text for logs, plus element-wise array
 * equality.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Dalrenex.Backend.Protocol
{
    public static class ArrayUtils
    {
        public static string ArrayToHexString<T>(T[] array)
        {
            return ArrayToHexString(array, ", ");
        }

        public static string ArrayToHexString<T>(T[] array, string separator)
        {
            return ArrayToHexString(array, array.Length, separator);
        }

        /// <summary>
        /// Appends each of the first size elements as two-digit uppercase hex followed by
        /// separator, including after the last, so {0x7E, 0x01} gives "7E, 01, ". Meant for
        /// integral element types; size must not exceed the array length.
        /// </summary>
        public static string ArrayToHexString<T>(T[] array, int size, string separator)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < size; ++i)
            {
                T item = array[i];
                b.Append(String.Format("{0:X2}{1}", item, separator));
            }
            return b.ToString();
        }

        public static string ArrayToIntString<T>(T[] array, string separator)
        {
            return ArrayToIntString(array, array.Length, separator);
        }

        /// <summary>
        /// Puts separator only between elements, so {1, 2, 3} with "," gives "1,2,3".
        /// </summary>
        public static string ArrayToIntString<T>(T[] array, int size, string separator)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < size; ++i)
            {
                T item = array[i];
                b.Append(item);
                if (i < size - 1)
                {
                    b.Append(separator);
                }
            }
            return b.ToString();
        }

        public static bool AreArraysEqual<T>(T[] a, T[] b)
        {
            return AreArraysEqual(a, b, EqualityComparer<T>.Default);
        }

        /// <summary>
        /// Compares lengths first, then elements in order, stopping at the first mismatch; a null
        /// array throws.
        /// </summary>
        public static bool AreArraysEqual<T>(T[] a, T[] b, IEqualityComparer<T> comparer)
        {
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; ++i)
            {
                if (!comparer.Equals(a[i], b[i]))
                    return false;
            }
            return true;
        }
    }
}
