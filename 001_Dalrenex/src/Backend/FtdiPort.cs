/*
 * Wraps one FTDI adapter. Open selects it by serial number and sets the baud rate, and if
 * ReceiverEnabled is on at that moment it starts a thread that polls for received bytes and passes
 * them to Handler. Reads, writes and the close all lock the Ftdi object, so a send from another
 * thread never overlaps a read. Dispose clears the open flag, waits up to a second for the
 * receiver to leave its loop, then closes the adapter.
 */
using System;
using System.Threading;
using FTD2XX_NET;
using log4net;

namespace Dalrenex.Backend
{
    /// <summary>
    /// One FTDI adapter opened by serial number. While ReceiverEnabled is on, a background thread
    /// reads what arrives and hands it to Handler.
    /// </summary>
    public class FtdiPort : ICommunicationPort
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(FtdiPort));
        private readonly string _name;
        private readonly Ftdi _ftdi = new Ftdi();
        private Thread _receiver;
        private volatile bool _open;

        public FtdiPort(string name)
        {
            _name = name;
        }

        public DataReceivedHandler Handler { get; set; }

        public bool ReceiverEnabled { get; set; }

        public bool IsConnected
        {
            // Both the flag and the driver handle must be open; Dispose clears the flag before it
            // closes the handle.
            get { return _open && _ftdi.IsOpen; }
        }

        public static uint DriverVersion
        {
            get
            {
                uint version = 0;
                // Uses a throwaway Ftdi instance; if the call fails the version stays 0.
                new Ftdi().GetDriverVersion(ref version);
                return version;
            }
        }

        public static uint LibraryVersion
        {
            get
            {
                uint version = 0;
                new Ftdi().GetLibraryVersion(ref version);
                return version;
            }
        }

        public void Open(string serialNumber, uint baudrate, bool handshake)
        {
            Check(_ftdi.OpenBySerialNumber(serialNumber), "open " + serialNumber);
            Check(_ftdi.SetBaudRate(baudrate), "set the baud rate");
            // A failed open or baud-rate call throws before this line, so no receiver thread
            // starts.
            _open = true;
            _log.InfoFormat("{0}: {1} opened at {2} baud, handshake {3}", _name, serialNumber, baudrate, handshake);
            if (ReceiverEnabled)
            {
                // As a background thread it does not keep the process alive on exit.
                _receiver = new Thread(Receive) { Name = _name + " receiver", IsBackground = true };
                _receiver.Start();
            }
        }

        private static void Check(Ftdi.FtStatus status, string what)
        {
            if (status != Ftdi.FtStatus.FtOk)
            {
                throw new BackendException(string.Format("Cannot {0}, error:{1}", what, status));
            }
        }

        private void Receive()
        {
            var buffer = new byte[4096];
            // The loop ends once Dispose clears _open or ReceiverEnabled is switched off.
            while (_open && ReceiverEnabled)
            {
                uint available = 0;
                uint read = 0;
                lock (_ftdi)
                {
                    if (_ftdi.GetRxBytesAvailable(ref available) == Ftdi.FtStatus.FtOk && available > 0)
                    {
                        // At most 4096 bytes are read per pass; with 10,000 bytes waiting, three
                        // passes take 4096, 4096 and 1808.
                        _ftdi.Read(buffer, (uint)Math.Min(available, buffer.Length), ref read);
                    }
                }
                if (read > 0 && Handler != null)
                {
                    // Handler is called outside the lock with the shared buffer, which the next
                    // pass overwrites, so it has to consume the bytes before returning.
                    Handler(buffer, read);
                }
                else
                {
                    // Nothing was read, so the loop waits 10 ms instead of spinning.
                    Thread.Sleep(10);
                }
            }
        }

        public void SendData(byte[] data, uint length)
        {
            uint written = 0;
            lock (_ftdi)
            {
                Check(_ftdi.Write(data, (int)length, ref written), "write");
            }
        }

        public void Dispose()
        {
            _open = false;
            // A Dispose called from the receiver thread, for instance from a handler, skips the
            // Join, which would otherwise wait on that thread's own exit.
            if (_receiver != null && _receiver != Thread.CurrentThread)
            {
                _receiver.Join(1000);
            }
            lock (_ftdi)
            {
                _ftdi.Close();
            }
        }
    }
}
