/*
 * Builds a RIFF LIST chunk of type INFO with one null-terminated, even-padded text subchunk per
 * tag, sized in advance by CountTableTagsLength.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ChuckListForWave
{
    internal class ListChunk : WaveInfoBase
    {
        public ListChunk() : base(new Dictionary<TagsList, String>()
        {
            { TagsList.Title, "INAM" },
            { TagsList.Album, "IPRD" },
            { TagsList.Author, "IART" },
        })
        {
        }

        protected sealed override int CountTableTagsLength(Dictionary<string, string> infoTags)
        {
            int res = 0;

            foreach (var item in infoTags)
            {
                // Each subchunk is a four-byte ID, a four-byte size, then the text with its
                // terminator padded to an even length: "Abc" adds 1 byte and "Ab" adds 2, making
                // 12 bytes each.
                res += item.Key.Length + item.Value.Length + 4 + (item.Value.Length % 2 == 1 ? 1 : 2);
            }

            res += 12;
            return res;
        }

        public sealed override byte[] GetInfoTagsFrame()
        {
            if (TableTagsLength == 0)
            {
                return null;
            }

            int position = 0;
            byte[] buffer = new byte[TableTagsLength];
            byte[] subchunk;

            //put the beginning
            subchunk = GetSubchunk("LIST", "INFO");
            subchunk.CopyTo(buffer, position);
            // GetSubchunk pads "INFO" into 14 bytes, so stepping only 12 lets the first tag
            // overwrite the two trailing zeros, and offset 4 is rewritten below.
            position += 12;

            //put the rest
            foreach (var item in Tags)
            {
                subchunk = GetSubchunk(item.Key, item.Value);
                subchunk.CopyTo(buffer, position);
                position += subchunk.Length;
            }

            //put the value of the total chunk size
            byte[] sizeArray = BitConverter.GetBytes(position - 8);
            // The LIST size leaves out its own 8-byte ID and size field and is stored
            // little-endian.
            sizeArray.CopyTo(buffer, 4);

            return buffer;
        }

        private byte[] GetSubchunk(String chunkID, String text)
        {
            text += '\0';

            if (text.Length % 2 == 1)
            {
                text += '\0';
            }

            // The size field counts the terminator and the padding.
            return StringToByte(string.Concat(chunkID, ByteToString(BitConverter.GetBytes(text.Length)), text));
        }
    }
}
