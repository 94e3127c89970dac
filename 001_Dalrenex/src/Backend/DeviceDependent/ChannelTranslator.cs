/*
 * Extension methods that convert V2 channel and device numbers to the V1 unit's numbering. The set
 * version translates each member and drops those without a V1 counterpart.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrenex.Transport;

namespace Dalrenex.Backend.DeviceDependent
{
    /// <summary>
    /// Maps V2 numbering to the V1 unit's: stations 0-23 stay, the teacher (device 32, channel 32)
    /// becomes 24, the audio inputs (devices 34-37, channels 33-36) become 25-28. Anything else,
    /// -1 (nothing sent) included, gives -1.
    /// </summary>
    public static class ChannelTranslator
    {
        public static HashSet<int> TranslateChannelsToVersion1(this HashSet<int> channels)
        {
            // Untranslatable channels come back as -1 and are filtered out, so the result can be
            // smaller than the input: {3, 32, 40} gives {3, 24}.
            return new HashSet<int>(channels.Select(c => c.TranslateChannelToVersion1()).Where(c => c >= 0));
        }

        public static int TranslateChannelToVersion1(this int channel)
        {
            if (channel >= 0 && channel <= 23)
            {
                return channel;
            }
            if (channel == Device.TeacherChannel)
            {
                return 24;
            }
            if (channel >= Device.FirstAudioChannel && channel <= Device.LastAudioChannel)
            {
                // Audio channels sit 8 above their V1 number: channel 33 becomes 25 and channel 36
                // becomes 28.
                return channel - 8;
            }
            return -1;
        }

        public static int TranslateDeviceIdToVersion1(this int deviceId)
        {
            if (deviceId >= 0 && deviceId <= 23)
            {
                return deviceId;
            }
            if (deviceId == Device.TeacherDeviceId)
            {
                return 24;
            }
            if (deviceId >= Device.AudioDeviceAid && deviceId <= Device.AudioDeviceDid)
            {
                // Audio device ids sit 9 above their V1 number, one more than the channels do:
                // device 34 becomes 25 and device 37 becomes 28.
                return deviceId - 9;
            }
            return -1;
        }
    }
}
