using System.IO;

namespace Dalrenex.Backend
{
    /// <summary>
    /// Text log of the bus packets; it writes only while the setting fileLogEnabled is on.
    /// </summary>
    public class FileLog
    {
        private readonly string _path;

        public FileLog(string path)
        {
            _path = path;
        }

        public static bool Enabled
        {
            get { return Properties.Settings.Default.fileLogEnabled; }
        }

        public void Write(string text)
        {
            if (Enabled)
            {
                File.AppendAllText(_path, text);
            }
        }

        public void WriteLine(string text)
        {
            Write(text + System.Environment.NewLine);
        }
    }
}
