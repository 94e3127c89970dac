using System;
using System.Collections.Generic;
using System.Linq;
using Dalrenex.Backend;
using Dalrenex.Protection;
using Dalrenex.Transport;

namespace Dalrenex.Mockery
{
    /// <summary>
    /// The driver of demo mode: an emulated unit with every hardware feature and the demo seats,
    /// the teacher and the audio inputs present. It takes every routing and raises no events.
    /// </summary>
    public class DummyDriver : IDriver
    {
        public DummyDriver(IRecorder recorder)
        {
            Recorder = recorder;
            // Seats 0 to StudentDevicesCount-1, then the teacher and four audio devices. A count
            // of 0 leaves only those five.
            var devices = Enumerable.Range(0, SerialNumber.Instance.StudentDevicesCount).Concat(new[] { Device.TeacherDeviceId, Device.AudioDeviceAid, Device.AudioDeviceBid, Device.AudioDevicePcid, Device.AudioDeviceDid });
            Status = new DeviceStatus { ActiveDevices = new HashSet<int>(devices), Hardware = HardwareType.Emulated };
        }

        public IRecorder Recorder { get; private set; }

        public DeviceStatus Status { get; private set; }

        public HardwareType Hardware
        {
            get { return HardwareType.Emulated; }
        }

        public List<HardwareFeatures> HardwareFeatures
        {
            // A new list on each get, so changes to it are not kept.
            get { return Enum.GetValues(typeof(HardwareFeatures)).Cast<HardwareFeatures>().ToList(); }
        }

        public bool HasFeature(HardwareFeatures feature)
        {
            return true;
        }

        public bool ChangeState(List<Device> devices, int volumeAll, bool mute)
        {
            return true;
        }

        public bool IsConnected
        {
            // Reports not connected even though ChangeState accepts everything.
            get { return false; }
        }

        public long GetBusReaderPosition()
        {
            return 0;
        }

        public long GetBusInterpreterPosition()
        {
            return 0;
        }

        public int GetPercentageBufferUsage()
        {
            return 0;
        }

        /// <summary>
        /// Subscriptions are discarded, so handlers are never held or called.
        /// </summary>
        public event BackendEventHandler Connected { add { } remove { } }
        public event BackendEventHandler Disconnected { add { } remove { } }
        public event FatalErrorEventHandler FatalError { add { } remove { } }

        public void Dispose()
        {
        }
    }
}
