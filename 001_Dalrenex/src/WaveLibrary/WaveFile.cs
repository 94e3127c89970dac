using System.IO;

namespace WaveLibrary
{
    /// <summary>
    /// Streams a PCM RIFF/WAVE file; CloseFile writes the RIFF and data sizes.
    /// </summary>
    public class WaveFile
    {
        private readonly int _channels;
        private readonly int _bitsPerSample;
        private readonly int _sampleRate;
        private readonly string _filePath;
        private BinaryWriter _writer;
        private int _dataSize;

        public WaveFile(int channels, int bitsPerSample, int sampleRate, string filePath)
        {
            _channels = channels;
            _bitsPerSample = bitsPerSample;
            _sampleRate = sampleRate;
            _filePath = filePath;
        }

        public void CreateFile()
        {
            _writer = new BinaryWriter(new FileStream(_filePath, FileMode.Create, FileAccess.Write));
            int blockAlign = _channels * _bitsPerSample / 8;
            _writer.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
            // The RIFF size is the file size minus 8, which is 36 for a file with no data.
            // CloseFile rewrites it.
            _writer.Write(36);
            _writer.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
            _writer.Write(16);
            _writer.Write((short)1);
            _writer.Write((short)_channels);
            _writer.Write(_sampleRate);
            _writer.Write(_sampleRate * blockAlign);
            _writer.Write((short)blockAlign);
            _writer.Write((short)_bitsPerSample);
            _writer.Write(System.Text.Encoding.ASCII.GetBytes("data"));
            _writer.Write(0);
            _dataSize = 0;
        }

        public void ApplySamples(short[] samples)
        {
            foreach (var sample in samples)
            {
                _writer.Write(sample);
            }
            // Two bytes are counted a sample, since each short is written as 16 bits.
            _dataSize += samples.Length * 2;
        }

        public void CloseFile()
        {
            // Offsets 4 and 40 are the RIFF and data size fields of the 44-byte header. Example:
            // 1000 samples give data 2000 and RIFF 2036.
            _writer.Seek(4, SeekOrigin.Begin);
            _writer.Write(36 + _dataSize);
            _writer.Seek(40, SeekOrigin.Begin);
            _writer.Write(_dataSize);
            _writer.Dispose();
        }
    }
}
