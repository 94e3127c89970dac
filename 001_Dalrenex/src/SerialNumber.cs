/*
 * Holds one lazily created set of feature values decoded from an 8-byte serial record and compares
 * them with what a driver reports. The constructor starts from ClearSerialNumber with an unknown
 * microphone. LoadForDemoMode turns both audio flags and Valid on, and DecodeSerial overwrites the
 * fields from raw bytes. GetMissingDevices and CheckSerialNumberWithDevice read whatever state the
 * last of these calls left.
 */
using System;
using System.Collections.Generic;
using Dalrenex.Backend;

namespace Dalrenex
{
namespace Protection
{
    public class SerialNumber
    {
        private static SerialNumber _instance;

        private byte hz;
private byte SoftwareType
{
    get { return hz; }
    set { hz = value; }
}
private ushort ia;
public ushort DeviceSerialNumber
{
    get { return ia; }
    private set { ia = value; }
}
private byte ib;
public byte StudentDevicesCount
{
    get { return ib; }
    private set { ib = value; }
}
private bool ic;
public bool Autio4Enabled
{
    get { return ic; }
    private set { ic = value; }
}
private bool ie;
public bool Autio3Enabled
{
    get { return ie; }
    private set { ie = value; }
}
private bool ig;
public bool Valid
{
    get { return ig; }
    private set { ig = value; }
}
private MicrophoneType ih;
public MicrophoneType Microphone
{
    get { return ih; }
    private set { ih = value; }
}

        #region properties
        public static SerialNumber Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SerialNumber();
                }
                
                return _instance;
            }
        }

        

        /// <summary>
        /// Leaves DeviceSerialNumber and Microphone as they were.
        /// </summary>
        public void LoadForDemoMode()
        {
            SoftwareType = 0;
            StudentDevicesCount = 24;
            Autio3Enabled = true;
            Autio4Enabled = true;
            Valid = true;
        }

        public void ClearSerialNumber()
        {
            SoftwareType = 0;
            StudentDevicesCount = 24;
            Autio3Enabled = false;
            Autio4Enabled = false;
            Valid = false;
        }
        #endregion properties

        #region constructors
        private SerialNumber()
        {
            ClearSerialNumber();
            Microphone = MicrophoneType.Unknown;
        }
        #endregion
        #region serial numer parsing

        /// <summary>
        /// True when value and mask share at least one set bit.
        /// </summary>
        private bool CheckFunctionality(FunctionalBitMask value, FunctionalBitMask mask)
        {
            return ((ushort)((ushort)mask & (ushort)value) == 0 ) ? false : true;
        }

        /// <summary>
        /// Decodes device serial data
        /// </summary>
        public void DecodeSerial(byte[] serial)
        {
            try
            {
                // Rejects arrays whose length is not 8 or whose byte 5 is not 1; byte 0 is never
                // read. A null array also fails here and ends up as a ProtectionException.
                if ((serial.Length != 8) || (serial[5] != 1)) //serial length should be 8
                    throw new ProtectionException("Wrong serial data size");

                SoftwareType =  serial[1];
                // Low byte first: 0x34 at index 2 and 0x12 at index 3 give 0x1234.
                DeviceSerialNumber = (ushort)((serial[3] << 8) + serial[2]);
                // The low six bits give 0 to 63 student devices, and bits 7 and 6 are the two
                // audio flags, so 0xC5 means 5 devices with both flags on.
                StudentDevicesCount = (byte)(serial[4] & 0x3F);                
                Autio4Enabled = ((serial[4] & 0x80) == 0) ? false : true;
                Autio3Enabled = ((serial[4] & 0x40) == 0) ? false : true;

                // Bytes 6 and 7 form the functional mask, again low byte first.
                var mask = (ushort)((serial[7] << 8) + serial[6]);
                UpdateMicType((FunctionalBitMask)mask);
            }
            catch (Exception ex)
            {
                // The rethrow keeps only the message, so the original exception type and stack are
                // not passed on.
                Valid = false;
                throw new ProtectionException(ex.Message);
            }
        }
        /// <summary>
        /// Dynamic needs both the MicTypeSpecified and DynamicMics bits, while Electret needs only
        /// the first; without MicTypeSpecified the type is Unknown.
        /// </summary>
        private void UpdateMicType(FunctionalBitMask value)
        {
            if (CheckFunctionality(value, FunctionalBitMask.MicTypeSpecified))
            {
                if (CheckFunctionality(value, FunctionalBitMask.DynamicMics))
                    Microphone = MicrophoneType.Dynamic;
                else
                    Microphone = MicrophoneType.Electret;
            }
            else
                Microphone = MicrophoneType.Unknown;
        }

        #endregion serial numer parsing
        #region Serial vs Device compare
        /// <summary>
        /// Check if all devices from serial number are available
        /// </summary>
        /// <returns>Set of the missing device numbers, empty if none</returns>
        public HashSet<int> GetMissingDevices(IDriver driver)
        {
            return GetMissingDevices(driver.Status.ActiveDevices);
        }
        private void CheckAndAddIfMissing(HashSet<int> input, HashSet<int> output, int number)
        {
            if (!input.Contains(number))
                output.Add(number);
        }

        /// <summary>
        /// Devices 32, 36 and 37 are always expected, 34 and 35 only with the matching audio flag,
        /// plus students 0 to StudentDevicesCount - 1. Example: 2 students, only Autio3Enabled and
        /// present devices {0, 32, 36, 37} give {1, 34}.
        /// </summary>
        public HashSet<int> GetMissingDevices(HashSet<int> presentDevices)
        {
            var output = new HashSet<int>();
            CheckAndAddIfMissing(presentDevices, output, 32);
            CheckAndAddIfMissing(presentDevices, output, 36);
            CheckAndAddIfMissing(presentDevices, output, 37);
            if (Autio3Enabled)
                CheckAndAddIfMissing(presentDevices, output, 34);
            if (Autio4Enabled)
                CheckAndAddIfMissing(presentDevices, output, 35);
             
            for (int device = 0; device < this.StudentDevicesCount; device++)
                CheckAndAddIfMissing(presentDevices, output, device);

            
            
            return output;
        }
        public bool CheckSerialNumberWithDevice(IDriver driver)
        {
            // The reported serial is cut to its low 16 bits before comparing, and emulated
            // hardware always passes.
            return ((DeviceSerialNumber == (ushort)driver.Status.SerialNumber) || (driver.Hardware == HardwareType.Emulated));
        }
        #endregion Serial vs Device compare
    }
}
}
