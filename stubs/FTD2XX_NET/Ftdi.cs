// Stand-in for FTDI's FTD2XX_NET wrapper, which no package registry serves and which drives a
// USB device. It knows nothing of the unit's protocol. The environment variable FTD2XX_STUB_DIR
// names a folder; each file <serial>.in there is one attached adapter with that serial number.
// Reading an open adapter returns the bytes of its .in file in order, from the start at each open,
// then nothing more until more is appended to the file; writing appends to <serial>.out. Without
// the folder no adapter is attached.
using System;
using System.IO;
using System.Linq;

namespace FTD2XX_NET
{
    public class Ftdi
    {
        public const string FolderVariable = "FTD2XX_STUB_DIR";

        public enum FtStatus
        {
            FtOk,
            FtInvalidHandle,
            FtDeviceNotFound,
            FtDeviceNotOpened,
            FtIoError
        }

        public class FtDeviceInfoNode
        {
            public string SerialNumber;
            public string Description;
        }

        private string _serial;
        private FileStream _input;

        private static string Folder
        {
            get { return Environment.GetEnvironmentVariable(FolderVariable); }
        }

        private static string[] AttachedSerials()
        {
            if (string.IsNullOrEmpty(Folder) || !Directory.Exists(Folder))
            {
                return new string[0];
            }
            return Directory.GetFiles(Folder, "*.in").Select(Path.GetFileNameWithoutExtension).OrderBy(s => s).ToArray();
        }

        public bool IsOpen
        {
            get { return _serial != null; }
        }

        public FtStatus ResetDevice()
        {
            return IsOpen ? FtStatus.FtOk : FtStatus.FtDeviceNotOpened;
        }

        public FtStatus GetNumberOfDevices(ref uint devcount)
        {
            devcount = (uint)AttachedSerials().Length;
            return FtStatus.FtOk;
        }

        public FtStatus GetDeviceList(FtDeviceInfoNode[] devicelist)
        {
            var serials = AttachedSerials();
            for (int i = 0; i < devicelist.Length && i < serials.Length; i++)
            {
                devicelist[i] = new FtDeviceInfoNode { SerialNumber = serials[i], Description = "USB Serial Converter" };
            }
            return FtStatus.FtOk;
        }

        public FtStatus OpenBySerialNumber(string serialnumber)
        {
            if (!AttachedSerials().Contains(serialnumber))
            {
                return FtStatus.FtDeviceNotFound;
            }
            _serial = serialnumber;
            _input = new FileStream(Path.Combine(Folder, serialnumber + ".in"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            return FtStatus.FtOk;
        }

        public FtStatus GetComPort(out string comPortName)
        {
            // Unlike FTDI's wrapper, which returns the adapter's COM port name such as COM3, this
            // stub returns "FTSTUB:" followed by the serial.
            comPortName = IsOpen ? "FTSTUB:" + _serial : null;
            return IsOpen ? FtStatus.FtOk : FtStatus.FtDeviceNotOpened;
        }

        public FtStatus SetBaudRate(uint baudRate)
        {
            // The baud rate is ignored here, whereas the real wrapper sets it on the device.
            return IsOpen ? FtStatus.FtOk : FtStatus.FtDeviceNotOpened;
        }

        public FtStatus GetRxBytesAvailable(ref uint rxQueue)
        {
            rxQueue = IsOpen ? (uint)(_input.Length - _input.Position) : 0;
            return IsOpen ? FtStatus.FtOk : FtStatus.FtDeviceNotOpened;
        }

        public FtStatus Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            if (!IsOpen)
            {
                return FtStatus.FtDeviceNotOpened;
            }
            // Returns at once with whatever the file holds, possibly 0 bytes. The real Read waits
            // for the requested count until its read timeout.
            numBytesRead = (uint)_input.Read(dataBuffer, 0, (int)numBytesToRead);
            return FtStatus.FtOk;
        }

        public FtStatus Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            if (!IsOpen)
            {
                return FtStatus.FtDeviceNotOpened;
            }
            using (var output = new FileStream(Path.Combine(Folder, _serial + ".out"), FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            {
                output.Write(dataBuffer, 0, numBytesToWrite);
            }
            numBytesWritten = (uint)numBytesToWrite;
            return FtStatus.FtOk;
        }

        public FtStatus GetDriverVersion(ref uint driverVersion)
        {
            // Always 0 here, whereas the real call reports the installed driver's version.
            driverVersion = 0;
            return IsOpen ? FtStatus.FtOk : FtStatus.FtDeviceNotOpened;
        }

        public FtStatus GetLibraryVersion(ref uint libraryVersion)
        {
            libraryVersion = 0;
            return FtStatus.FtOk;
        }

        public FtStatus Close()
        {
            _serial = null;
            if (_input != null) _input.Dispose();
            _input = null;
            return FtStatus.FtOk;
        }
    }
}
