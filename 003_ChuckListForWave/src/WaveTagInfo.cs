/*
 * Holds the title, album and author text written as wave tags.
 */
using System;

namespace ChuckListForWave
{
    public class WaveTagInfo
    {
        public String Title { get; set; }
        public String Album { get; set; }
        public String Author { get; set; }
    }
}
