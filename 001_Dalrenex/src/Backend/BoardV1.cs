/*
 * Holds one board's audio settings in a BoardSettings record and maps named properties onto bytes,
 * bit flags and bit fields of that record. A board is built from a number from 0 to 14 and filled
 * with defaults from the application settings. It is then adjusted through its setters, each of
 * which flags a change only when the stored value really differs. The class's own code only ever
 * writes true to the two change flags, so callers read SettingsChanged and MixerSettingsChanged
 * and reset them through their setters. RawSerialize turns the current record into bytes using its
 * marshalling layout.
 */
using System;
using System.Runtime.InteropServices;

namespace Dalrenex.Backend
{
    public class BoardV1
    {
        private const byte MaxBoardNumber = 14;
        public const byte MaxAuxVolume = 31;
        public const byte MaxPhoneVolume = 80;
        public const byte MinAudiblePhoneVolume = 50;
        /// <summary>
        /// Board numbers run from 0 to 14: boards 12, 13 and 14 have their own names, and 15 is the
        /// count of boards.
        /// </summary>
        public const int TeacherBoardNumber = 12;
        public const int Audio1BoardNumber = 13;
        public const int Audio2BoardNumber = 14;
        public const int TotalNumberOfBoards = 15;

        /// <summary>
        /// Default R4 value 0x10 sets only bit 4, so a new board starts with DacSelect on and
        /// MicBoost, MicMute, MicSelect and Bypass off.
        /// </summary>
        private static readonly byte _r4DefaultValue = 0x10;
        /// <summary>
        /// Default R5 value 0x06 sets bits 1 and 2, which the Deemphasis getter reads as code 3,
        /// Enabled48; the audio default 0x00 leaves deemphasis Disabled and every R5 flag off.
        /// </summary>
        private static readonly byte _r5DefaultValueForDevice = 0x06;
        private static readonly byte _r5DefaultValueForAudio  = 0x00;

        private bool _changed;
        private bool _mixerChanged;
        private BoardSettings _boardSettings;
        /// <summary>
        /// Readonly and false here, so the phone volume setters leave bit 7 clear; the getters mask
        /// that bit off in any case.
        /// </summary>
        private readonly bool _zeroCrossEnable = false;

        public BoardV1(byte number)
        {
            // Accepts 0 to 14; anything above Audio2BoardNumber throws before any state is built.
            if (number > Audio2BoardNumber)
            {
                throw new BackendException("to hight board number");
            }

            _boardSettings = new BoardSettings();
            // Stored one higher than the board number, so board 0 is device 1 and board 14 is
            // device 15, and Number subtracts the 1 again. The byte cast cannot overflow because
            // number is at most 14.
            _boardSettings.deviceNumber = (byte)(number + 1);
            ApplyDefaultSettings();
        }

        public bool SettingsChanged
        {
            set { _changed = value; }
            get { return _changed; }
        }

        public bool MixerSettingsChanged
        {
            get { return _mixerChanged; }
            set { _mixerChanged = value; }
        }

        public int Number
        {
            get { return _boardSettings.deviceNumber - 1; }
        }

        private void ApplyDefaultSettings()
        {
            // The settings come in as strings, and byte.Parse throws unless each is a number from
            // 0 to 255, so a bad setting makes the constructor fail.
            _boardSettings.phoneVolumeLeft = byte.Parse((string)Properties.Settings.Default["backendDefaultPhoneVolume"]);
            _boardSettings.phoneVolumeRight = byte.Parse((string)Properties.Settings.Default["backendDefaultPhoneVolume"]);
            _boardSettings.auxVolumeLeft = 0;
            _boardSettings.auxVolumeRight = 0;
            _boardSettings.analogAudioPath = _r4DefaultValue;
            // Compares the device number, which is the board number plus 1. Boards 0 to 12
            // (devices 1 to 13, teacher board included) get the device value, and boards 13 and 14
            // (devices 14 and 15) get the audio value.
            if (_boardSettings.deviceNumber <= Audio1BoardNumber)
            {
                _boardSettings.digitalAudioPath = _r5DefaultValueForDevice;
            }
            else
            {
                _boardSettings.digitalAudioPath = _r5DefaultValueForAudio;
            }
            _boardSettings.powerDown = byte.Parse((string)Properties.Settings.Default["backendPowerDownRegisterUnActive"]);
            _boardSettings.adcLeft = 0;
            _boardSettings.adcRight = 0;
            _boardSettings.dacMixerLeft = 0;
            _boardSettings.dacMixerRight = 0;
            _boardSettings.digitalGain = byte.Parse((string)Properties.Settings.Default["backendDigitalGain"]);
        }

        /// <summary>
        /// Replaces the whole R4 byte at once, overwriting all five bits that the Mic, Bypass and
        /// DacSelect properties work on; _changed is set only when the byte differs.
        /// </summary>
        public void SetR4AnalogPathValue(byte value)
        {
            if (_boardSettings.analogAudioPath != value)
            {
                _changed = true;
                _boardSettings.analogAudioPath = value;
            }
        }

        /// <summary>
        /// Replaces the whole R5 byte at once, overwriting the filter, deemphasis and soft mute
        /// bits together; _changed is set only when the byte differs.
        /// </summary>
        public void SetR5DigitalPathValue(byte value)
        {
            if (_boardSettings.digitalAudioPath != value)
            {
                _changed = true;
                _boardSettings.digitalAudioPath = value;
            }
        }

        public byte PhoneLeftVolume
        {
            get
            {
                // Masks off bit 7, so the level reads as 0 to 127 whatever the zero-cross bit
                // holds; the setter keeps stored levels at 80 or below.
                byte volume = (byte)(_boardSettings.phoneVolumeLeft & 0x7f);
                if (volume > MaxPhoneVolume)
                {
                    throw new BackendException("phone volume exceeded 1");      /* never happen*/
                }
                return volume;
            }
            set
            {
                // Compares with the masked getter, so setting the current level does nothing and
                // leaves _changed untouched.
                if (value == PhoneLeftVolume)
                    return;
                byte volume = 0;
                // Levels above 80 throw and leave the stored byte as it was. For example, 81
                // throws, while 80 is stored as 0x50.
                if (value > MaxPhoneVolume)
                {
                    throw new BackendException("phone volume exceeded");
                }
                volume = value;
                if (_zeroCrossEnable)
                    volume |= 0x80; /* zero cross */
                _boardSettings.phoneVolumeLeft = volume;
                _changed = true;
            }
        }

        public byte PhoneRightVolume
        {
            get
            {
                // Same masking and 0 to 80 rule as the left channel, applied to the right byte.
                byte volume = (byte)(_boardSettings.phoneVolumeRight & 0x7f);
                if (volume > MaxPhoneVolume)
                {
                    throw new BackendException("phone volume exceeded 1");      /* never happen */
                }
                return volume;
            }
            set
            {
                if (value == PhoneRightVolume)
                    return;

                byte volume = 0;

                if (value > MaxPhoneVolume)
                {
                    throw new BackendException("phone volume exceeded");
                }

                volume = value;
                if (_zeroCrossEnable)
                    volume |= 0x80; /* zero cross */
                _boardSettings.phoneVolumeRight = volume;
                _changed = true;
            }
        }

        public byte AuxLeftVolume
        {
            get
            {
                byte volume = _boardSettings.auxVolumeLeft;
                // Keeps the low five bits, 0 to 31, which matches MaxAuxVolume; the setter rejects
                // anything higher.
                volume &= 0x1f;

                return volume;
            }
            set
            {
                if (value == AuxLeftVolume) return;
                byte volume = 0;
                if (value > MaxAuxVolume)
                {
                    throw new BackendException("aux volume exceeded");
                }
                volume = value;
                _boardSettings.auxVolumeLeft = volume;
                _changed = true;
            }
        }

        public byte AuxRightVolume
        {
            get
            {
                byte volume = _boardSettings.auxVolumeRight;
                volume &= 0x1f;

                return volume;
            }
            set
            {
                if (value == AuxRightVolume) return;
                byte volume = 0;

                if (value > MaxAuxVolume)
                {
                    throw new BackendException("aux volume exceeded");
                }

                volume = value;
                _boardSettings.auxVolumeRight = volume;
                _changed = true;
            }
        }

        /// <summary>
        /// The flags from here to DacSelect each own one bit of R4: bit 0 MicBoost, bit 1 MicMute,
        /// bit 2 MicSelect, bit 3 Bypass and bit 4 DacSelect. Each setter changes only its own bit
        /// and leaves the others as they were.
        /// </summary>
        public bool MicSelect
        {
            get
            {
                return (_boardSettings.analogAudioPath & (1 << 2)) != 0;
            }
            set
            {
                if (value == MicSelect) return;

                if (value)
                {
                    _boardSettings.analogAudioPath |= 1 << 2;
                }
                else
                {
                    // The mask is built as an int, and the unchecked byte cast keeps its low eight
                    // bits; for bit 2, ~4 becomes 0xFB.
                    _boardSettings.analogAudioPath &= unchecked((byte)~(1 << 2));
                }
                _changed = true;
            }
        }
        public bool MicBoost
        {
            get
            {
                return (_boardSettings.analogAudioPath & (1 << 0)) != 0;
            }
            set
            {
                if (value == MicBoost) return;

                if (value)
                {
                    _boardSettings.analogAudioPath |= 1 << 0;
                }
                else
                {
                    _boardSettings.analogAudioPath &= unchecked((byte)~(1 << 0));
                }
                _changed = true;
            }
        }

        public bool MicMute
        {
            get
            {
                return (_boardSettings.analogAudioPath & (1 << 1)) != 0;
            }
            set
            {
                if (value == MicMute) return;

                if (value)
                {
                    _boardSettings.analogAudioPath |= 1 << 1;
                }
                else
                {
                    _boardSettings.analogAudioPath &= unchecked((byte)~(1 << 1));
                }
                _changed = true;
            }
        }

        public bool Bypass
        {
            get
            {
                return (_boardSettings.analogAudioPath & (1 << 3)) != 0;
            }
            set
            {
                if (value == Bypass) return;

                if (value)
                {
                    _boardSettings.analogAudioPath |= 1 << 3;
                }
                else
                {
                    _boardSettings.analogAudioPath &= unchecked((byte)~(1 << 3));
                }
                _changed = true;
            }
        }

        public bool DacSelect
        {
            get
            {
                return (_boardSettings.analogAudioPath & (1 << 4)) != 0;
            }
            set
            {
                if (value == DacSelect) return;

                if (value)
                {
                    _boardSettings.analogAudioPath |= 1 << 4;
                }
                else
                {
                    _boardSettings.analogAudioPath &= unchecked((byte)~(1 << 4));
                }
                _changed = true;
            }
        }

        /// <summary>
        /// The R5 flags are laid out as bit 0 HpFilterEnabled, bits 1 and 2 Deemphasis, bit 3
        /// DacSoftMute and bit 4 HpFilterStoreOffset.
        /// </summary>
        public bool HpFilterEnabled
        {
            get
            {
                return (_boardSettings.digitalAudioPath & (1 << 0)) != 0;
            }
            set
            {
                if (value == HpFilterEnabled) return;

                if (value)
                {
                    _boardSettings.digitalAudioPath |= 1 << 0;
                }
                else
                {
                    _boardSettings.digitalAudioPath &= unchecked((byte)~(1 << 0));
                }
                _changed = true;
            }
        }

        public bool DacSoftMute
        {
            get
            {
                return (_boardSettings.digitalAudioPath & (1 << 3)) != 0;
            }
            set
            {
                if (value == DacSoftMute) return;

                if (value)
                {
                    _boardSettings.digitalAudioPath |= 1 << 3;
                }
                else
                {
                    _boardSettings.digitalAudioPath &= unchecked((byte)~(1 << 3));
                }
                _changed = true;
            }
        }

        public bool HpFilterStoreOffset
        {
            get
            {
                return (_boardSettings.digitalAudioPath & (1 << 4)) != 0;
            }
            set
            {
                if (value == HpFilterStoreOffset) return;

                if (value)
                {
                    _boardSettings.digitalAudioPath |= 1 << 4;
                }
                else
                {
                    _boardSettings.digitalAudioPath &= unchecked((byte)~(1 << 4));
                }
                _changed = true;
            }
        }

        public DeemphasisType Deemphasis
        {
            get
            {
                byte value = _boardSettings.digitalAudioPath;
                // Bits 1 and 2 hold a code from 0 to 3. For example, an R5 of 0x06 masks to 0x06
                // and shifts to 3, Enabled48, while 0x02 gives 1, Enabled32.
                value &= 0x06; /* 0110 */
                value = (byte)(value >> 1);

                switch (value)
                {
                    case 0:
                        return DeemphasisType.Disabled;
                    case 1:
                        return DeemphasisType.Enabled32;
                    case 2:
                        return DeemphasisType.Enabled441;
                    case 3:
                        return DeemphasisType.Enabled48;
                    default:
                        return DeemphasisType.Disabled;
                }
            }
            set
            {
                if (value == Deemphasis) return;
                // Bits 1 and 2 are cleared first. Disabled matches no case below and so leaves
                // them at 0, while any other value ORs its code into a clean field.
                _changed = true;
                _boardSettings.digitalAudioPath &= 0xf9; /* 1111 1001 */

                switch (value)
                {
                    case DeemphasisType.Enabled32:
                        _boardSettings.digitalAudioPath |= 0x02; /* 0000 0010 */
                        return;
                    case DeemphasisType.Enabled441:
                        _boardSettings.digitalAudioPath |= 0x04; /* 0000 0100 */
                        return;
                    case DeemphasisType.Enabled48:
                        _boardSettings.digitalAudioPath |= 0x06; /* 0000 0110 */
                        return;
                }
            }
        }

        public bool PowerDown
        {
            get
            {
                // Always reports false, so setting false returns at once and setting true throws;
                // no property here writes the powerDown byte after the defaults.
                return false;
            }
            set
            {
                if (value == PowerDown) return;
                throw new BackendException("power down unimplemented");
            }
        }

        public byte AdcLeft
        {
            get
            {
                return _boardSettings.adcLeft;
            }
            set
            {
                if (value == AdcLeft) return;

                // Accepts 0 to 29; a higher value throws before anything is stored or flagged.
                if (value <= 29)
                    _boardSettings.adcLeft = value;
                else
                {
                    throw new BackendException("adc value cannot be greater then 29");
                }
                _changed = true;
            }
        }

        public byte AdcRight
        {
            get
            {
                return _boardSettings.adcRight;
            }
            set
            {
                if (value == AdcRight) return;

                if (value <= 29)
                    _boardSettings.adcRight = value;
                else
                {
                    throw new BackendException("adc value cannot be greater then 29");
                }
                // Sets the mixer flag as well as the general one, so MixerSettingsChanged also
                // becomes true.
                _mixerChanged = true;
                _changed = true;
            }
        }

        public uint DacMixerLeft
        {
            get
            {
                return (uint)_boardSettings.dacMixerLeft;
            }
            set
            {
                // There is no range check: any uint is stored, and both change flags are set when
                // the value differs.
                if (value == DacMixerLeft) return;

                _boardSettings.dacMixerLeft = value;
                _mixerChanged = true;
                _changed = true;
            }
        }

        public uint DacMixerRight
        {
            get
            {
                return (uint)_boardSettings.dacMixerRight;
            }
            set
            {
                if (value == DacMixerRight) return;

                // Like the left mixer, this stores any uint and sets both change flags when the
                // value differs.
                _boardSettings.dacMixerRight = value;
                _mixerChanged = true;
                _changed = true;
            }
        }

        public byte[] RawSerialize()
        {

            object structure = _boardSettings;
            // Uses the unmanaged size of BoardSettings' marshalled layout, which can differ from
            // its managed size, and this size fixes the length of the returned array.
            int size = Marshal.SizeOf(structure);
            byte[] rawDatas = new byte[size];
            // The array is pinned so that it cannot move while StructureToPtr writes through the
            // raw pointer, and the pin is released right after the copy.
            GCHandle handle = GCHandle.Alloc(rawDatas, GCHandleType.Pinned);
            IntPtr rawDatasPtr = handle.AddrOfPinnedObject();

            // Passing false means no old structure at the destination is freed, since the
            // destination is a freshly allocated zeroed array.
            Marshal.StructureToPtr(structure, rawDatasPtr, false);
            handle.Free();
            return rawDatas;
        }

        public override string ToString()
        {
            // Shows the zero-based board number rather than the stored device number, for example
            // "Board 12" for the teacher board.
            return String.Format("Board {0}", Number);
        }
    }
}
