using System;
using System.Runtime.InteropServices;
using Dalrenex.Backend.Protocol;
using Dalrenex.Models;
using Dalrenex.Transport;

namespace Dalrenex.Backend
{
    public enum RecordItemStatus
    {
        Default,
        UserStarted,
        Running,
        UserStopped,
        Finished
    };

    public enum ChannelType
    {
        Voice,
        AudioLq
    };

    public delegate void BackendEventHandler(object sender, BackendEventArgs e);

    public delegate void DataReceivedHandler(byte[] data, uint size);

    /// <summary>
    /// Values are set explicitly, so reordering the members leaves their numbers unchanged.
    /// </summary>
    public enum DeemphasisType
    {
        Disabled = 0,
        Enabled32 = 1,
        Enabled441 = 2,
        Enabled48 = 3
    }

    public delegate void DeviceButtonStateChanged(int deviceId, bool buttonActive);

    public delegate void FatalErrorEventHandler(object sender, FatalErrorEventArgs e);

    public enum FatalErrorType
    {
        NoError,
        NoFreeSpace,
        WRONG_STARTUP_SEQUENCE
    };

    public enum HardwareFeatures
    {
        TeacherAudioMirroring,
        StudentButton,
        ConfigurableMicType,
        SelfPcMode
    };

    public enum HardwareType
    {
        Emulated,
        Version12,
        Version2B
    };

    public enum LedState
    {
        Off,
        On,
        Mode0,
        Mode1,
        Mode2,
        Mode3,
        Mode4,
        Mode5,
        Mode6
    };

    public delegate void LedStateChanged(int deviceId, LedState buttonActive);

    /// <summary>
    /// This is separate from Dalrenex.Backend.Protocol.ProtocolError, which lacks RawDataMissing. A
    /// file importing both namespaces must qualify the name.
    /// </summary>
    public enum ProtocolError
    {
        DoubleStartByte,
        TrashDataReceived,
        DataPacketToLong,
        TrashToLong,
        RawPacketToLong,
        CrcError,
        RawDataMissing
    };

    public delegate void StatusChangedForBoard(int boardNumber, Dalrenex.Backend.Protocol.Packets.BoardStatusPacket status);

    /// <summary>
    /// The explicit layout is exactly 20 bytes. Offsets 0 to 9 are single bytes, the two UInt32
    /// mixers take 10 to 13 and 14 to 17, and the last two bytes sit at 18 and 19, so nothing is
    /// padded for alignment.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 20)]
    public struct BoardSettings
    {
        [FieldOffset(0)]
        public Byte deviceNumber;
        [FieldOffset(1)]
        public Byte phoneVolumeLeft;   // Typically a value from +6dB to -74dB in 1dB steps
        [FieldOffset(2)]
        public Byte phoneVolumeRight;  // Typically a value from +6dB to -74dB in 1dB steps
        [FieldOffset(3)]
        public Byte auxVolumeLeft;     // Typically a value from +12dB to -34.5dB in 1.5dB steps
        [FieldOffset(4)]
        public Byte auxVolumeRight;    // Typically a value from +12dB to -34.5dB in 1.5dB steps
        [FieldOffset(5)]
        public Byte analogAudioPath;
        [FieldOffset(6)]
        public Byte digitalAudioPath;
        [FieldOffset(7)]
        public Byte powerDown;
        [FieldOffset(8)]
        public Byte adcLeft;
        [FieldOffset(9)]
        public Byte adcRight;
        [FieldOffset(10)]
        public UInt32 dacMixerLeft;
        [FieldOffset(14)]
        public UInt32 dacMixerRight;

        [FieldOffset(18)]
        public Byte digitalGain;

        [FieldOffset(19)]
        public Byte mixer;

        /// <summary>
        /// This shares offset 0 with deviceNumber, so both name the same byte.
        /// </summary>
        [FieldOffset(0)]
        public Byte firstByte;
    };
}
