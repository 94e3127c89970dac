namespace Dalrenex.Backend.Settings
{
    public static class SettingsManager
    {
        /// <summary>
        /// The phone-volume register byte. No formula was given; this is the plainest one: the
        /// level is the master volume (0..10) plus the station's offset (-4..4), kept in 0..10;
        /// level 0 or mute gives 0 (silent), levels 1..10 spread evenly from MinAudiblePhoneVolume
        /// up to MaxPhoneVolume.
        /// </summary>
        public static byte ConvertPhoneVolume(int phoneVolumeOffset, int masterVolume, bool mute)
        {
            int level = System.Math.Max(0, System.Math.Min(10, masterVolume + phoneVolumeOffset));
            if (mute || level == 0)
            {
                return 0;
            }
            return (byte)(BoardV1.MinAudiblePhoneVolume + (BoardV1.MaxPhoneVolume - BoardV1.MinAudiblePhoneVolume) * level / 10);
        }
    }
}
