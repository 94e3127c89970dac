using System;
using System.Collections.Generic;

namespace ChuckListForWave
{
    public class WaveTagEditor
    {
        /// <summary>
        /// Default is created on first use and shared, so its writers keep the tags of the last
        /// call.
        /// </summary>
        static WaveTagEditor _default;
        IWaveTagFile[] tagWriters;

        /// <summary>
        /// Gets the default <see cref="WaveTagEditor"/>.
        /// </summary>
        /// <value>The default <see cref="WaveTagEditor"/>.</value>
        public static WaveTagEditor Default
        {
            get
            {
                if (_default == null)
                {
                    _default = new WaveTagEditor();
                }

                return _default;
            }
        }

        public WaveTagEditor()
        {
            tagWriters = new IWaveTagFile[] { new ListChunk(), new ID3v2Tag() };
        }

        /// <summary>
        /// Updates .Wav file with given information, stores them as a LIST INFO chunk and ID3v2.
        /// </summary>
        /// <param name="filePath">The path to the .Wav file.</param>
        /// <param name="info">The information to be written in .Wav file.</param>
        public void UpdateWaveFileWithInfo(string filePath, WaveTagInfo info)
        {
            // A null Title, Album or Author throws in the conversion.
            var infoDictionary = new Dictionary<TagsList, String>()
            {
                {TagsList.Title, DialectConversion.ConvertToStringWithoutDiacritics(info.Title)},
                {TagsList.Album, DialectConversion.ConvertToStringWithoutDiacritics(info.Album)},
                {TagsList.Author, DialectConversion.ConvertToStringWithoutDiacritics(info.Author)}
            };

            foreach(var tag in tagWriters)
            {
                // Each writer raises the RIFF size by its own length and appends its block, so the
                // file grows by both blocks in list order.
                tag.SetInfoTags(infoDictionary);
                tag.WriteToWaveFile(filePath);
            }
        }
    }
}
