using System;
using System.Globalization;
using Dalrenex.Models;
using Dalrenex.Transport;
using log4net;

namespace Dalrenex.Protection
{
    /// <summary>
    /// The licence key is 24 hex digits: the 8 bytes that SerialNumber.DecodeSerial reads, then a
    /// check value, the first 8 hex digits of the MD5 hash of the first 16 digits.
    /// </summary>
    public static class Guard
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(Guard));

        public static bool CheckSerial()
        {
            return CheckSerial(MainSettings.Instance.SerialNumber, true);
        }

        public static bool CheckSerial(string serial, bool apply)
        {
            // Any other length fails before hashing.
            if (serial == null || serial.Length != 24)
            {
                return false;
            }
            var data = serial.Substring(0, 16);
            // The first 16 digits are hashed upper-cased and the check is compared ignoring case,
            // so the key can be typed in either case.
            if (!string.Equals(Helper.GetMd5Hash(data.ToUpperInvariant()).Substring(0, 8), serial.Substring(16), StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            var bytes = new byte[8];
            for (int i = 0; i < 8; i++)
            {
                // A non-hex pair fails here even when the check value matched.
                if (!byte.TryParse(data.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i]))
                {
                    return false;
                }
            }
            // The key is rejected unless the sixth byte is 1.
            if (bytes[5] != 1)
            {
                return false;
            }
            // With apply false only the format is checked and SerialNumber stays unchanged.
            if (apply)
            {
                try
                {
                    SerialNumber.Instance.DecodeSerial(bytes);
                }
                catch (ProtectionException e)
                {
                    Log.Error("Cannot apply the licence key", e);
                    return false;
                }
            }
            return true;
        }

        public static void SaveSerial(string serial)
        {
            MainSettings.Instance.SerialNumber = serial;
            MainSettings.Instance.SaveSettings();
        }
    }
}
