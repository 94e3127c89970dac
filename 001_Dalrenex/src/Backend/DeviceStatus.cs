using System.Collections.Generic;

namespace Dalrenex.Backend
{
    /// <summary>
    /// What the unit reported about itself; DeviceDetector fills it, the drivers hand it on.
    /// </summary>
    public class DeviceStatus
    {
        public int SoftwareRelease { get; set; }

        public int SoftwareRevision { get; set; }

        public HashSet<int> ActiveDevices { get; set; } = new HashSet<int>();

        public uint SerialNumber { get; set; }

        public HardwareType Hardware { get; set; }
    }
}
