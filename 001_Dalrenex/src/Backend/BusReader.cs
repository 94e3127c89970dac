/*
 * Opens the audio adapter with a receiver thread and appends every received chunk to a freshly
 * truncated file. It flushes after each write, so a reader sharing the file sees the bytes at
 * once. The running byte count is the writer's position, which Driver compares with the
 * interpreter's to measure the backlog. CloseLogFile stops the port before it drops the file.
 */
using System.IO;
using Dalrenex.Transport;

namespace Dalrenex.Backend
{
    /// <summary>
    /// Copies the audio adapter's bus traffic into a file in the app-data folder, where
    /// BusInterpreter reads it behind the writer.
    /// </summary>
    public class BusReader : IBusReader
    {
        public const string FileNameInterpreter = "bus_data.bin";
        private readonly FtdiPort _port = new FtdiPort("bus reader");
        private FileStream _file;
        private long _position;

        public void Start(string serialNumber, uint baudrate)
        {
            var path = Path.Combine(PathManager.Instance.GetAppDataPath(), FileNameInterpreter);
            // FileMode.Create truncates any earlier capture, and FileShare.ReadWrite lets the
            // interpreter read the same file while this stream writes it.
            _file = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            _port.Handler = DataReceived;
            _port.ReceiverEnabled = true;
            _port.Open(serialNumber, baudrate, true);
        }

        private void DataReceived(byte[] data, uint size)
        {
            lock (this)
            {
                // Data can still arrive on the receiver thread after CloseLogFile has nulled the
                // file; this check under the same lock discards it.
                if (_file == null) return;
                _file.Write(data, 0, (int)size);
                _file.Flush();
                _position += size;
            }
        }

        public void CloseLogFile()
        {
            // The port is disposed first so its receiver thread stops delivering before the file
            // is closed.
            _port.Dispose();
            lock (this)
            {
                if (_file != null) _file.Dispose();
                _file = null;
            }
        }

        public long GetLogPosition()
        {
            return _position;
        }
    }
}
