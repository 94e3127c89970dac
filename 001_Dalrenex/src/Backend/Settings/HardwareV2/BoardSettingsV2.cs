using System;
using Dalrenex.Backend.Protocol;

namespace Dalrenex.Backend.Settings.HardwareV2
{
    /// <summary>
    /// Settings for one device.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 29)]
    public struct BoardSettingsV2
    {
        /// <summary>
        /// The 29 bytes differ from the 20-byte BoardSettings. Mixer moves to offset 5, and the DAC
        /// mixers widen to 8 bytes each, at 8 to 15 and 16 to 23. Audio path, power-down and two
        /// LED bytes follow at 24 to 28, so the size is 28 + 1 = 29.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        public Byte deviceNumber;
        [System.Runtime.InteropServices.FieldOffset(1)]
        public Byte phoneVolumeLeft;   // Typically a value from +6dB to -74dB in 1dB steps
        [System.Runtime.InteropServices.FieldOffset(2)]
        public Byte phoneVolumeRight;  // Typically a value from +6dB to -74dB in 1dB steps
        [System.Runtime.InteropServices.FieldOffset(3)]
        public Byte auxVolumeLeft;     // Typically a value from +12dB to -34.5dB in 1.5dB steps
        [System.Runtime.InteropServices.FieldOffset(4)]
        public Byte auxVolumeRight;    // Typically a value from +12dB to -34.5dB in 1.5dB steps
        [System.Runtime.InteropServices.FieldOffset(5)]
        public Byte mixer;
        [System.Runtime.InteropServices.FieldOffset(6)]
        public Byte adcLeft;
        [System.Runtime.InteropServices.FieldOffset(7)]
        public Byte adcRight;
        [System.Runtime.InteropServices.FieldOffset(8)]
        public UInt64 dacMixerLeft;
        [System.Runtime.InteropServices.FieldOffset(16)]
        public UInt64 dacMixerRight;
        [System.Runtime.InteropServices.FieldOffset(24)]
        public Byte analogAudioPath;
        [System.Runtime.InteropServices.FieldOffset(25)]
        public Byte digitalAudioPath;
        [System.Runtime.InteropServices.FieldOffset(26)]
        public Byte powerDown;
        /// <summary>
        /// The LED bytes have no counterpart in BoardSettings.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(27)]
        public Byte ledLeft;
        [System.Runtime.InteropServices.FieldOffset(28)]
        public Byte ledRight;

        /// <summary>
        /// This shares offset 0 with deviceNumber, so both name the same byte.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        public Byte firstByte;
    };
}
