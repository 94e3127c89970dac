/*
 * Shared base for the wave tag writers. SetInfoTags maps TagsList keys to each format's
 * four-letter IDs and asks the subclass for the size of the tag block. WriteToWaveFile adds that
 * size to the RIFF size at offset 4, then appends the subclass's bytes at the end of the file, so
 * SetInfoTags must run before writing. Byte arrays pass through strings at one char per byte, so
 * headers can be built by string concatenation.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace ChuckListForWave
{
    internal enum TagsList
    {
        Author,
        Title,
        Album,
    }

    internal abstract class WaveInfoBase : IWaveTagFile
    {
        int tableTagsLength;
        Dictionary<String, String> tags;
        Dictionary<TagsList, String> converter;

        public int TableTagsLength { get { return tableTagsLength; } }
        protected Dictionary<String, String> Tags { get { return tags; } }

        protected abstract int CountTableTagsLength(Dictionary<String, String> infoTags);
        public abstract byte[] GetInfoTagsFrame();

        public WaveInfoBase(Dictionary<TagsList, String> converter)
        {
            this.converter = converter;
        }

        protected String ByteToString(Byte[] array)
        {
            String res = "";

            foreach (Byte item in array)
            {
                // Each byte becomes the char with the same code, so StringToByte restores it
                // exactly.
                res += (char)item;
            }

            return res;
        }

        protected Byte[] StringToByte(String str)
        {
            Byte[] array = new Byte[str.Length];

            for (int i = 0; i < str.Length; i++)
            {
                try
                {
                    array[i] = Convert.ToByte(str[i]);
                }
                catch (OverflowException)
                {
                    // Chars above 255 don't fit in a byte and become '?'.
                    array[i] = Convert.ToByte('?');
                }
            }

            return array;
        }

        public void SetInfoTags(Dictionary<TagsList, String> infoTags)
        {
            this.tags = null;
            tableTagsLength = 0;

            if (infoTags == null || infoTags.Count == 0)
            {
                return;
            }

            this.tags = new Dictionary<String, String>();

            foreach (var item in infoTags)
            {
                // A TagsList value missing from the converter throws KeyNotFoundException.
                this.tags.Add(converter[item.Key], item.Value);
            }

            this.tableTagsLength = CountTableTagsLength(this.tags);
        }

        public virtual void WriteToWaveFile(String fileName)
        {
            byte[] buffer = new byte[4];

            using (FileStream fileStream = new FileStream(fileName, FileMode.Open))
            {
                //read the chunk size
                fileStream.Seek(4, SeekOrigin.Begin);
                fileStream.Read(buffer, 0, 4);

                int chunkSize = BitConverter.ToInt32(buffer, 0);
                // The RIFF size counts everything after the file's first 8 bytes, so appending N
                // bytes raises it by N, and calls for each writer add up.
                chunkSize += TableTagsLength;

                //write new the chunk size
                buffer = BitConverter.GetBytes(chunkSize);

                fileStream.Seek(4, SeekOrigin.Begin);
                fileStream.Write(buffer, 0, 4);

                //append new chunk with information
                fileStream.Seek(0, SeekOrigin.End);
                fileStream.Write(GetInfoTagsFrame(), 0, TableTagsLength);
            }
        }
    }
}
