/*
 * Builds an "id3 " RIFF chunk that wraps an ID3v2.3 tag, with one UTF-16 text frame per tag, for
 * WaveInfoBase to append to a wave file. SetInfoTags in the base maps each tag to its frame ID and
 * stores the size from CountTableTagsLength. GetInfoTagsFrame uses that size to allocate its
 * buffer, so the two must agree byte for byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ChuckListForWave
{
    internal class ID3v2Tag : WaveInfoBase
    {
        public ID3v2Tag() : base(new Dictionary<TagsList, String>()
        {
            { TagsList.Title, "TIT2" },
            { TagsList.Album, "TALB" },
            { TagsList.Author, "TPE1" },
        })
        {
        }

        protected sealed override int CountTableTagsLength(Dictionary<string, string> infoTags)
        {
            int res = 0;

            foreach (var item in infoTags)
            {
                // Each frame is 11 header bytes plus the UTF-16 BOM, the text and a two-byte
                // terminator: for "Ab" that is 11 + 2 + 4 + 2 = 19, the same as 2*2 + 15.
                res += item.Value.Length * 2 + 15;
            }

            // The 18 covers the 8-byte RIFF chunk header and the 10-byte ID3 header.
            res += 18;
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
            subchunk = GetId3v2Header(TableTagsLength);
            subchunk.CopyTo(buffer, position);
            position += subchunk.Length;

            //put the rest
            foreach (var item in Tags)
            {
                subchunk = GetId3v2Subframe(item.Key, item.Value);
                subchunk.CopyTo(buffer, position);
                position += subchunk.Length;
            }

            return buffer;
        }

        private byte[] GetSizeInId3v2Convention(int size)
        {
            // Only 28 bits fit in four 7-bit bytes, stored high first: 200 becomes 00 00 01 48.
            size = size & 0x0FFFFFFF;
            byte[] array = new byte[4];

            for (int i = array.Length - 1; i >= 0; i--)
            {
                array[i] = (byte)(size & 0x7F);
                size >>= 7;
            }

            return array;
        }

        private byte[] GetId3v2Subframe(String frameId, String content)
        {
            byte[] contentArr = Encoding.Unicode.GetBytes("\ufeff" + content + '\0');
            // The frame size adds 1 for the 0x01 encoding byte (UTF-16 with BOM). Version 2.3 writes
            // it as a plain big-endian integer; only the tag header's size uses seven bits a byte.
            byte[] idAndHeader = StringToByte(string.Concat(frameId, ByteToString(BitConverter.GetBytes(contentArr.Length + 1).Reverse().ToArray()), '\0', '\0', '\x01'));

            return idAndHeader.Concat(contentArr).ToArray();
        }

        private byte[] GetId3v2Header(int frameLength)
        {
            // The RIFF size leaves out the 8-byte chunk header, and the ID3 size leaves out both
            // headers, 18 bytes in all.
            return StringToByte(string.Concat("id3 ", ByteToString(BitConverter.GetBytes(frameLength - 8)), "ID3", '\x03', '\0', '\0', ByteToString(GetSizeInId3v2Convention(frameLength - 18))));
        }
    }
}
