/*
 * Converts input volume between the GUI's 0-10 scale and the device scale topped by
 * Device.MaxInputVolume; zero maps to zero in both directions.
 */
using System;
using Math = System.Math;

namespace Dalrenex.Transport
{
    // Used for the gui conversion of input values between software (0-10) and hardware -31
    public class InputVolumeConverter
    {
        public const int VolumeSteps = 10;

        public static int ConvertToVmValue(int transporterValue)
        {
            if (transporterValue == 0)
            {
                return 0;
            }
            else
            {
                // The value is scaled as a double and rounded with Math.Round, which sends halves
                // to the even step.
                double i = transporterValue * (double)InputVolumeConverter.VolumeSteps;
                i = i / Device.MaxInputVolume;
                return (int)Math.Round(i);
            }
        }
        public static int ConvertFromVmValue(int vmValue)
        {
            if (vmValue == 0)
            {
                return 0;
            }
            else
                return (vmValue * Device.MaxInputVolume) / (InputVolumeConverter.VolumeSteps);
        }
    }
}
