/*
 * Contract for tag writers: SetInfoTags fixes TableTagsLength, then WriteToWaveFile appends that
 * many bytes.
 */
using System.Collections.Generic;

using System;

namespace ChuckListForWave
{
    internal interface IWaveTagFile
    {
        int TableTagsLength { get; }

        void SetInfoTags(Dictionary<TagsList, String> infoTags);

        void WriteToWaveFile(String fileName);
    }
}
