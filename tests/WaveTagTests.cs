/*
 * Writes a small wave file, adds tags with WaveTagEditor, then compares the bytes before and
 * after. The tags appear as a LIST/INFO chunk with transliterated ASCII text and an ID3 chunk with
 * UTF-16 frames, and the RIFF size grows to cover both.
 */
using System.IO;
using System.Text;
using ChuckListForWave;
using Xunit;

public class WaveTagTests
{
    [Fact]
    public void TagsAppendListAndId3ChunksAndGrowTheRiffSize()
    {
        var path = Path.GetTempFileName();
        var wave = new WaveLibrary.WaveFile(1, 16, 8000, path);
        wave.CreateFile();
        wave.ApplySamples(new short[] { 1, -2, 3, -4 });
        wave.CloseFile();
        var before = File.ReadAllBytes(path);
        // A 44-byte header plus four 16-bit samples gives 52 bytes.
        Assert.Equal(44 + 8, before.Length);
        Assert.Equal(before.Length - 8, System.BitConverter.ToInt32(before, 4));

        // The album is 8 + 62 = 70 letters, the length the TALB size below relies on.
        new WaveTagEditor().UpdateWaveFileWithInfo(path, new WaveTagInfo { Title = "Łódź", Album = "Class 2 " + new string('B', 62), Author = "Ann" });

        var after = File.ReadAllBytes(path);
        Assert.Equal(after.Length - 8, System.BitConverter.ToInt32(after, 4));
        // Code page 28591 maps each byte to one character, so binary sizes and UTF-16 text can be
        // matched as strings.
        var text = Encoding.GetEncoding(28591).GetString(after, before.Length, after.Length - before.Length);
        Assert.StartsWith("LIST", text);
        Assert.Contains("INFO", text);
        Assert.Contains("INAM", text);
        Assert.Contains("IPRD", text);
        Assert.Contains("IART", text);
        // The INFO text carries the title transliterated to ASCII.
        Assert.Contains("Lodz", text);
        Assert.DoesNotContain("Łódź", text);
        var id3 = text.IndexOf("id3 ");
        Assert.True(id3 > 0);
        var frames = text.Substring(id3);
        Assert.Contains("TIT2", frames);
        // 2 x (BOM, 70 letters, terminator) + the encoding byte = 145, a plain 2.3 frame size.
        Assert.Contains("TALB\0\0\0\x91", frames);
        Assert.Contains("TPE1", frames);
        Assert.Contains(Encoding.GetEncoding(28591).GetString(Encoding.Unicode.GetBytes("Lodz")), frames);
    }
}
