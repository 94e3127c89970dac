using Dalrenex.Transport;

namespace Dalrenex.Backend
{
    public static class DeviceHelper
    {
        /// <summary>
        /// The log name of a device id, worded as the main window words it: stations 0-31, the
        /// teacher 32, audio inputs 33-37.
        /// </summary>
        public static string GetDeviceDescription(int deviceNumber)
        {
            if (deviceNumber <= 31)
            {
                return string.Format("Station {0}", deviceNumber + 1);
            }
            if (deviceNumber == Device.TeacherDeviceId)
            {
                return "Teacher";
            }
            if (deviceNumber <= Device.AudioDeviceDid)
            {
                return string.Format("Audio {0}", deviceNumber - Device.AudioDeviceAid + 1);
            }
            return string.Format("Device {0}", deviceNumber);
        }
    }
}
