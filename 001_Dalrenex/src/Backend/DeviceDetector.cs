/*
 * Finds a paired FTDI-based device among the connected FTDI adapters, opens its control adapter
 * and asks it for software version, present devices and serial number, storing the answers in a
 * DeviceStatus. Connect runs the sequence in a fixed order: it lists adapter serial numbers, keeps
 * those starting with BrinoriaSerialPrefix, picks a control/audio pair by their last character,
 * resolves Status from the container, and only then calls AskAboutDeviceInfo, which needs
 * ControlDevice and Status already set. Replies come back through the protocol engine's
 * PacketReceived event into engine_PacketReceived, which fills Status and bumps a counter that
 * AskAboutDeviceInfo polls. Any failure along the way is logged and rethrown from Connect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FTD2XX_NET;
using log4net;
using Ninject;

namespace Dalrenex.Backend
{
    public class DeviceDetector : IDisposable
    {
        public const string BrinoriaSerialPrefix = "OMN";
        public const int BrinoriaSerialLength = 3;
        private static readonly ILog _log = LogManager.GetLogger(typeof (DeviceDetector));
        /// <summary>
        /// Serial number of the adapter chosen as control channel (the one ending in 'A'); used by
        /// GetComNumberOfControlDevice and by FtdiPort.Open.
        /// </summary>
        public string ControlDevice { get; set; }
        /// <summary>
        /// Serial number of the matching adapter ending in 'B', stored alongside ControlDevice when
        /// a pair is found.
        /// </summary>
        public string AudioDevice{ get; set; }
        /// <summary>
        /// Stays null until Connect resolves it; engine_PacketReceived writes into it, so it must
        /// be set before any request is sent.
        /// </summary>
        public DeviceStatus Status;
        /// <summary>
        /// Counts decoded replies, not distinct reply types, so a repeated reply of one type also
        /// counts toward the three awaited.
        /// </summary>
        private int _receivedPackets;
        private Protocol.Engine _engine;
        private FtdiPort _port;
        /// <summary>
        /// COM port name the driver reports for ControlDevice, filled at the start of
        /// AskAboutDeviceInfo.
        /// </summary>
        public string PortCom { get; set; }
        
        /// <summary>
        /// Opens the control adapter at the configured baud rate, sends three requests and waits
        /// for three replies, throwing BackendException if they don't all arrive. The using block
        /// disposes the port when the method ends, so the connection lives only for this query.
        /// </summary>
        private void AskAboutDeviceInfo()
        {
            PortCom = GetComNumberOfControlDevice();
            using (_port = new FtdiPort("detector"))
            {
                _port.ReceiverEnabled = true;
                _engine = new Protocol.Engine(_port);
                // Subscribing before Open and before the requests ensures no early reply is
                // missed.
                _engine.PacketReceived += engine_PacketReceived;
                // Reset before the requests go out, so only replies to this round count toward the
                // three awaited.
                _receivedPackets = 0;
                _port.Open(ControlDevice, Properties.Settings.Default.controlBaudrate, true);
                _engine.SendRequestPacket((byte) Protocol.ApPacketType.SoftwareVersionRequestPacket);
                _engine.SendRequestPacket((byte) Protocol.ApPacketType.PresentDevicesRequest);
                _engine.SendRequestPacket((byte) Protocol.ApPacketType.SerialNumberRequestPacket);
                // Polls at most 20 times with 100 ms sleeps, about 2 seconds in all, and leaves
                // early once the third reply has been counted.
                for (int i = 0; i < 20; i++)
                {
                    Thread.Sleep(100);
                    if (_receivedPackets >= 3)
                    {
                        _log.DebugFormat("ReceivedPackets: {0}/3", _receivedPackets);
                        break;
                    }
                }
                if (_receivedPackets < 3)
                {
                    _log.ErrorFormat("Device didn't response for all packets: {0}/3", _receivedPackets);
                    throw new BackendException("Device didn't answer");
                }
            }

        }
        
        /// <summary>
        /// Copies each awaited reply into Status and counts it; any other command is ignored. Only
        /// the software version reply checks its payload type: a mismatch is logged and not
        /// counted.
        /// </summary>
        void engine_PacketReceived(Protocol.ApPacket packet)
        {
            switch (packet.Command)
            {
                case Protocol.ApPacketType.SoftwareVersionPacket:
                    var softwareVersion = packet.Payload as Protocol.Packets.SoftwareVersionPacket;
                    if (softwareVersion == null)
                    {
                        _log.Error("SoftwareVersionPacket is null:" + packet);
                        return;
                    }
                    Status.SoftwareRelease = softwareVersion.SoftwareRelease;
                    Status.SoftwareRevision = softwareVersion.SoftwareRevision;
                    _receivedPackets++;
                    break;
                case Protocol.ApPacketType.PresentDevicesPacket:
                    var devicesPacket = (packet.Payload as Protocol.PresentDevicesPacket);
                    Status.ActiveDevices = devicesPacket.Devices;
                    // IsVersion2 selects HardwareType.Version2B; otherwise the hardware is
                    // recorded as Version12.
                    Status.Hardware = devicesPacket.IsVersion2 ? HardwareType.Version2B : HardwareType.Version12;
                    _receivedPackets++;
                    break;
                case Protocol.ApPacketType.SerialNumberPacket:
                    var serialNumberPacket = packet.Payload as Backend.Protocol.Packets.SerialNumberPacket;
                    Status.SerialNumber = serialNumberPacket.SerialNumber;
                    _receivedPackets++;
                    break;
            }
        }
        
        public DeviceDetector()
        {
        }
        
        /// <summary>
        /// The order matters: the pair must be chosen before Status is resolved and the device
        /// queried, because AskAboutDeviceInfo opens ControlDevice and the reply handler writes
        /// into Status.
        /// </summary>
        public void Connect()
        {
            try
            {
                var serialDevices = GetSerialNumbersOfFtdiDevices();
                var brinoriaDevices = FilterBrinoriaDevices(serialDevices, BrinoriaSerialPrefix);
                if (!ChooseBrinoriaDevices(brinoriaDevices))
                {
                    throw new BackendException("No brinoria device found");
                }
                var container = Di.Container;
                Status = container.Get<DeviceStatus>();
                AskAboutDeviceInfo();
            }
            catch (Exception e)
            {
                _log.Error("Cannot detect device:", e);
                throw e;
            }
            finally
            {
                
            }
            
        }

        /// <summary>
        /// Resets the driver, asks for the device count and fills a device info array, then
        /// collects the serial numbers in the order the driver lists them, duplicates included. A
        /// failed status or a count of zero throws BackendException, and the finally block closes
        /// the driver handle on both paths.
        /// </summary>
        List<string> GetSerialNumbersOfFtdiDevices()
        {
            uint ftdiDeviceCount = 0;
            FTD2XX_NET.Ftdi.FtStatus ftStatus = FTD2XX_NET.Ftdi.FtStatus.FtOk;
            var deviceList = new List<string>();
            // Create new instance of the FTDI device class
            FTD2XX_NET.Ftdi ftdiDevice = new FTD2XX_NET.Ftdi();
            try
            {
                ftdiDevice.ResetDevice();
                // Determine the number of FTDI devices connected to the machine
                ftStatus = ftdiDevice.GetNumberOfDevices(ref ftdiDeviceCount);
                // Check status
                if (ftStatus != FTD2XX_NET.Ftdi.FtStatus.FtOk)
                {
                    throw new BackendException(string.Format("Couldnt get number of devices, error:{0}", ftStatus));
                }

                if (ftdiDeviceCount == 0)
                {
                    throw new BackendException("No FTDI device found");
                }

                // Allocate storage for device info list
                FTD2XX_NET.Ftdi.FtDeviceInfoNode[] ftdiDeviceList =
                    new FTD2XX_NET.Ftdi.FtDeviceInfoNode[ftdiDeviceCount];

                // Populate our device list
                ftStatus = ftdiDevice.GetDeviceList(ftdiDeviceList);
                if (ftStatus != FTD2XX_NET.Ftdi.FtStatus.FtOk)
                {
                    throw new BackendException("Couldnt get devices list");
                }

                for (uint i = 0; i < ftdiDeviceCount; i++)
                {
                    string sn = ftdiDeviceList[i].SerialNumber;
                    deviceList.Add(sn);
                }

            }
            finally
            {
                ftdiDevice.Close();
            }
            
            return deviceList;
        }
        
        
        /// <summary>
        /// Keeps serials whose first prefix.Length characters compare equal to prefix. With prefix
        /// "OMN", "OMN12A" is kept, while "XOMN1" and the shorter "OM" are dropped.
        /// </summary>
        static List<string> FilterBrinoriaDevices(List<string> deviceList, string prefix)
        {
            var brinoriaDevices = new List<string>();
            foreach (var serial in deviceList)
            {
                if (String.Compare(serial, 0, prefix, 0, prefix.Length) == 0)
                {
                    brinoriaDevices.Add(serial);
                }
            }
            return brinoriaDevices;
        }
        
        /// <summary>
        /// Takes the first serial ending in 'A' whose main part plus 'B' is contained in exactly
        /// one listed serial. For example, "OMN12A" and "OMN12B" give main "OMN12", a single
        /// candidate, and the pair ControlDevice "OMN12A", AudioDevice "OMN12B". With zero or
        /// several candidates that 'A' is skipped; an empty list or no match returns false.
        /// </summary>
        bool ChooseBrinoriaDevices(List<string> brinoriaDevices)
        {
            foreach (var serial in brinoriaDevices)
            {
                var postfix = GetPostfix(serial);
                if (postfix == 'A')
                {
                    var main = GetMainSerialNumber(serial);
                    var candidates = brinoriaDevices.Where(x => x.Contains(main+'B')).ToList();
                    if (candidates.Count == 1)
                    {
                        ControlDevice = serial;
                        AudioDevice = candidates[0];
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Drops the last character, e.g. "OMN12A" becomes "OMN12"; an empty serial throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static string GetMainSerialNumber(string serialNumber)
        {
            return serialNumber.Substring(0,serialNumber.Length-1);
        }

        /// <summary>
        /// Returns the last character; an empty serial throws IndexOutOfRangeException.
        /// </summary>
        private static char GetPostfix(string serialNumber)
        {
            return serialNumber[serialNumber.Length - 1];
        }


        /// <summary>
        /// Opens ControlDevice by serial number only to read its COM port name, closing the handle
        /// before the status check so it is released even when the lookup fails.
        /// </summary>
        string GetComNumberOfControlDevice()
        {
            string result;
            FTD2XX_NET.Ftdi.FtStatus ftStatus = FTD2XX_NET.Ftdi.FtStatus.FtOk;
            // Create new instance of the FTDI device class
            FTD2XX_NET.Ftdi ftdiDevice = new FTD2XX_NET.Ftdi();
            ftStatus = ftdiDevice.OpenBySerialNumber(ControlDevice);
            if (ftStatus != FTD2XX_NET.Ftdi.FtStatus.FtOk)
            {
                if (_log.IsWarnEnabled)
                    _log.Warn(string.Format("Couldnt open port, error:{0}", ftStatus));
                throw new BackendException(string.Format("Couldnt open port, error:{0}", ftStatus));
            }
            ftStatus = ftdiDevice.GetComPort(out result);

            ftdiDevice.Close();

            
            if (ftStatus != FTD2XX_NET.Ftdi.FtStatus.FtOk)
            {
                if (_log.IsWarnEnabled)
                    _log.Warn(string.Format("Couldnt get com port number, error:{0}", ftStatus));
                throw new BackendException(string.Format("Couldnt get com port number, error:{0}", ftStatus));
            }
            return result; 
        }
        

        public delegate void ConnectedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Disposing the engine also disposes its port. Exceptions are swallowed, including the
        /// case where _engine is still null because Connect never reached AskAboutDeviceInfo.
        /// </summary>
        public void Dispose()
        {
            try
            {
                _engine.Dispose();
            }
            catch
            {
                
            }
        }
    }
}
