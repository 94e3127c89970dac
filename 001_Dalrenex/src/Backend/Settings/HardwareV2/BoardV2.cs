/*
 * Models one board's register settings as a BoardSettingsV2 value and exposes them as validated
 * properties. Board numbers 0–18 are stored one-based in deviceNumber. Setters return early when
 * the value is unchanged, range-check where a limit exists and update only their own bits. Most
 * then set the change flag, and some the mixer flag, which DeviceSettingsV2 reads to decide which
 * boards to send and how to close the batch. RawSerialize marshals the whole settings value to
 * bytes for transmission.
 */
using System;
using Dalrenex.Properties;
using log4net;
using System.Runtime.InteropServices;

namespace Dalrenex.Backend.Settings.HardwareV2
{
    public class BoardV2
    {
        /// <summary>
        /// Highest accepted board number, giving 19 boards numbered 0 to 18.
        /// </summary>
        private const byte MaxBoardNumber = 18;
        public const byte MaxAuxVolume = 31;
        /// <summary>
        /// Checked in both the phone volume getters and setters.
        /// </summary>
        public const byte MaxPhoneVolume = 80;
        public const byte MinAudiblePhoneVolume = 50;
        /// <summary>
        /// The R4 default 0x10 sets only bit 4, so a new board reports DacSelect true and every mic
        /// flag and Bypass false.
        /// </summary>
        private static readonly byte _r4DefaultValue = 0x10;
        /// <summary>
        /// R5 default for non-audio boards; 0x06 sets both deemphasis bits 1–2 and nothing else.
        /// </summary>
        private static readonly byte _r5DefaultValueForDevice = 0x06;
        private static readonly byte _r5DefaultValueForAudio = 0x00;
        public const int TeacherBoardNumber = 16;
        public const int Audio1BoardNumber = 17;
        public const int Audio2BoardNumber = 18;
        public const int NumberOfBoards = 19;
        public const int FirstAudioBoard = 18;
        private const int MaxChannelValue = 37;

        /// <summary>
        /// Set by a setter only when its register value actually changes; read and reset by
        /// DeviceSettingsV2, never cleared inside this class.
        /// </summary>
        private bool _changed = false;
        /// <summary>
        /// Set only by AdcRight and the two DAC mixer setters, and each of them also sets _changed.
        /// </summary>
        private bool _mixerChanged = false;

        private BoardSettingsV2 _boardSettings;

        /// <summary>
        /// Readonly false, so the phone volume setters never set bit 7.
        /// </summary>
        private readonly bool _zeroCrossEnable = false;

        /// <summary>
        /// Rejects numbers above 18; e.g. 18 is stored as deviceNumber 19. Defaults are applied
        /// without setting either change flag.
        /// </summary>
        public BoardV2(byte number)
        {
            if (number > MaxBoardNumber)
            {
                throw new BackendException("to hight board number");
            }
            _boardSettings = new BoardSettingsV2();
            _boardSettings.deviceNumber = (byte)(number + 1);
            ApplyDefaultSettings();
        }

        public bool SettingsChanged
        {
            get
            {
                return _changed;
            }
            set
            {
                _changed = value;
            }
        }

        public bool MixerSettingsChanged
        {
            get
            {
                return _mixerChanged;
            }
            set
            {
                _mixerChanged = value;
            }
        }

        public int Number
        {
            get
            {
                // Undoes the one-based storage.
                return _boardSettings.deviceNumber - 1;
            }
        }

        /// <summary>
        /// Volumes come from application settings stored as strings, so Byte.Parse throws if the
        /// text is not a number from 0 to 255. These writes go straight into the settings fields
        /// and skip the setters' range checks.
        /// </summary>
        void ApplyDefaultSettings()
        {
            _boardSettings.phoneVolumeLeft = Byte.Parse((String)Properties.Settings.Default["backendDefaultPhoneVolume"]);
            _boardSettings.phoneVolumeRight = Byte.Parse((String)Properties.Settings.Default["backendDefaultPhoneVolume"]);
            _boardSettings.auxVolumeLeft = Byte.Parse((String)Properties.Settings.Default["backendDefaultAuxVolume"]);
            _boardSettings.auxVolumeRight = Byte.Parse((String)Properties.Settings.Default["backendDefaultAuxVolume"]);
            _boardSettings.analogAudioPath = _r4DefaultValue;
            // deviceNumber is one-based, so boards 0–16 get the device default and boards 17 and
            // 18 the audio default.
            if (_boardSettings.deviceNumber < 18)
            {
                _boardSettings.digitalAudioPath = _r5DefaultValueForDevice;
            }
            else
            {
                _boardSettings.digitalAudioPath = _r5DefaultValueForAudio;
            }
            _boardSettings.powerDown = Byte.Parse((String)Properties.Settings.Default["backendPowerDownRegisterUnActive"]);
            _boardSettings.adcLeft = 0;
            _boardSettings.adcRight = 0;
            _boardSettings.dacMixerLeft = 0;
            _boardSettings.dacMixerRight = 0;
        }	

        /// <summary>
        /// Writes the raw R4 byte and flags a change only if it differs.
        /// </summary>
        public void SetR4AnalogPathValue(byte value)
        {
            if (_boardSettings.analogAudioPath == value)
                return;
            _changed = true;
            _boardSettings.analogAudioPath = value;
        }

        public void SetR5DigitalPathValue(byte value)
        {
            if (_boardSettings.digitalAudioPath == value)
                return;
            _changed = true;
            _boardSettings.digitalAudioPath = value;
        }

        public byte PhoneLeftVolume
        {
            get
            {
                // Bit 7 is masked off before the range check; e.g. a stored 0xA8 reads as 0x28 =
                // 40.
                byte res = (byte)(_boardSettings.phoneVolumeLeft & (byte)0x7f);
                if (res > MaxPhoneVolume)
                    throw new BackendException("phone volume exceeded 1");
                return res;
            }
            set
            {
                // The comparison uses the masked getter, so only bits 0–6 decide whether anything
                // changes. Values 0–80 are accepted and larger ones throw.
                if (value == PhoneLeftVolume)
                    return;
                byte res = 0;
                if (value > MaxPhoneVolume)
                {
                    throw new BackendException("phone volume exceeded");
                }

                res = (byte)value;
                if (_zeroCrossEnable)
                    res |= 0x80;
                _boardSettings.phoneVolumeLeft = res;
                _changed = true;
            }
        }

        public byte PhoneRightVolume
        {
            get
            {
                byte res = (byte)(_boardSettings.phoneVolumeRight & (byte)0x7f);
                if (res > MaxPhoneVolume)
                    throw new BackendException("phone volume exceeded 1");
                return res;
            }
            set
            {
                if (value == PhoneRightVolume)
                    return;
                byte res = 0;
                if (value > MaxPhoneVolume)
                {
                    throw new BackendException("phone volume exceeded");
                }

                res = (byte)value;
                if (_zeroCrossEnable)
                    res |= 0x80;
                _boardSettings.phoneVolumeRight = res;
                _changed = true;
            }
        }

        public byte AuxLeftVolume
        {
            get
            {
                // Only the low five bits count, giving 0–31.
                byte x = _boardSettings.auxVolumeLeft;
                x &= 0x1F;
                return x;
            }
            set
            {
                // Values above 31 throw; the value is stored as given.
                if (value == AuxLeftVolume)
                    return;
                byte res = 0;
                if (value > MaxAuxVolume)
                {
                    throw new BackendException("aux volume exceeded");
                }
                res = (byte)value;
                _boardSettings.auxVolumeLeft = res;
                _changed = true;
            }
        }

        public byte AuxRightVolume
        {
            get
            {
                byte x = _boardSettings.auxVolumeRight;
                x &= 0x1F;
                return x;
            }
            set
            {
                if (value == AuxRightVolume)
                    return;
                byte res = 0;
                if (value > MaxAuxVolume)
                {
                    throw new BackendException("aux volume exceeded");
                }
                res = (byte)value;
                _boardSettings.auxVolumeRight = res;
                _changed = true;
            }
        }

        //R4 register value
        public bool MicSelect
        {
            // R4 bit 2 (0x04); clearing uses 0xFB, the same bit inverted.
            get
            {
                if ((_boardSettings.analogAudioPath & 0x04) != 0)
                    return true;
                else
                    return false;
            }

            set
            {
                if (value == MicSelect)
                    return;
                if (value)
                    _boardSettings.analogAudioPath |= 0x04;
                else
                    _boardSettings.analogAudioPath &= 0xFB;
                _changed = true;
            }
        }

        public bool MicBoost
        {
            // R4 bit 0, cleared with 0xFE.
            get
            {
                if ((_boardSettings.analogAudioPath & 0x01) != 0)
                    return true;
                else
                    return false;
            }

            set
            {
                if (value == MicBoost)
                    return;
                if (value)
                    _boardSettings.analogAudioPath |= 0x01;
                else
                    _boardSettings.analogAudioPath &= 0xFE;
                _changed = true;
            }
        }

        public bool MicMute
        {
            // R4 bit 1, cleared with 0xFD.
            get
            {
                if ((_boardSettings.analogAudioPath & 0x02) != 0)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == MicMute)
                    return;
                if (value)
                    _boardSettings.analogAudioPath |= 0x02;
                else
                    _boardSettings.analogAudioPath &= 0xFD;
                _changed = true;
            }
        }

        public bool Bypass
        {
            // R4 bit 3; DeviceSettingsV2 sets it from the left device's local feedback flag.
            get
            {
                if ((_boardSettings.analogAudioPath & 0x08) != 0)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == Bypass)
                    return;
                if (value)
                    _boardSettings.analogAudioPath |= 0x08;
                else
                    _boardSettings.analogAudioPath &= 0xF7;
                _changed = true;
            }
        }

        public bool DacSelect
        {
            // Uses TeacherBoardNumber, whose value is 16, as the mask, so this is R4 bit 4 (0x10),
            // cleared with 0xEF.
            get
            {
                if ((_boardSettings.analogAudioPath & TeacherBoardNumber) != 0)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == DacSelect)
                    return;
                if (value)
                    _boardSettings.analogAudioPath |= TeacherBoardNumber;
                else
                    _boardSettings.analogAudioPath &= 0xEF;
                _changed = true;
            }
        }
        //r5
        public bool HpFilterEnabled
        {
            // R5 bit 0.
            get
            {
                if ((_boardSettings.digitalAudioPath & 0x01) != 0)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == HpFilterEnabled)
                    return;
                if (value)
                    _boardSettings.digitalAudioPath |= 0x01;
                else
                    _boardSettings.digitalAudioPath &= 0xFE;
                _changed = true;
            }
        }

        public bool DacSoftMute
        {
            // R5 bit 3, cleared with 0xF7.
            get
            {
                if ((_boardSettings.digitalAudioPath & 0x08) != 0)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == DacSoftMute)
                    return;
                if (value)
                    _boardSettings.digitalAudioPath |= 0x08;
                else
                    _boardSettings.digitalAudioPath &= 0xF7;
                _changed = true;
            }
        }

        public bool HpFilterStoreOffset
        {
            // R5 bit 4, again through TeacherBoardNumber's value 16.
            get
            {
                if ((_boardSettings.digitalAudioPath & TeacherBoardNumber) != 0)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == HpFilterStoreOffset)
                    return;
                if (value)
                    _boardSettings.digitalAudioPath |= TeacherBoardNumber;
                else
                    _boardSettings.digitalAudioPath &= 0xEF;
                _changed = true;
            }
        }

        public DeemphasisType Deemphasis
        {
            get
            {
                // R5 bits 1–2 hold a two-bit code 0–3. E.g. R5 = 0x04 gives (0x04 & 0x06) >> 1 =
                // 2, which is then matched to an enum member; a code with no matching member reads
                // as Disabled.
                byte tmp = _boardSettings.digitalAudioPath;
                tmp &= (byte)0x06;
                switch ((DeemphasisType)(tmp >> 1))
                {
                    case DeemphasisType.Disabled:
                        return DeemphasisType.Disabled;
                    case DeemphasisType.Enabled32:
                        return DeemphasisType.Enabled32;
                    case DeemphasisType.Enabled441:
                        return DeemphasisType.Enabled441;
                    case DeemphasisType.Enabled48:
                        return DeemphasisType.Enabled48;
                }
                return DeemphasisType.Disabled;
            }
            set
            {
                if (value == Deemphasis)
                    return;
                _changed = true;
                // Clears bits 1–2 first. Disabled, and any value not listed, leaves them at 0,
                // while Enabled441 sets 0x04 and reads back as code 2.
                _boardSettings.digitalAudioPath &= unchecked((byte)~((byte)0x06));
                switch (value)
                {
                    case DeemphasisType.Enabled32:
                        _boardSettings.digitalAudioPath = (byte)(_boardSettings.digitalAudioPath | (byte)0x02);
                        break;
                    case DeemphasisType.Enabled441:
                        _boardSettings.digitalAudioPath = (byte)(_boardSettings.digitalAudioPath | (byte)0x04);
                        break;
                    case DeemphasisType.Enabled48:
                        _boardSettings.digitalAudioPath = (byte)(_boardSettings.digitalAudioPath | (byte)0x06);
                        break;
                }
            }
        }
        //r6
        public bool PowerDown
        {
            get
            {
                return false;
            }
            set
            {
                if (value == PowerDown)
                    return;
                throw new BackendException("power down unimplemented");
            }
        }

        //r7
        public byte AdcLeft
        {
            get
            {
                // Accepts 0–37 and sets only _changed.
                return _boardSettings.adcLeft;
            }
            set
            {
                if (value == AdcLeft)
                    return;
                if (value <= MaxChannelValue)
                    _boardSettings.adcLeft = value;
                else
                {
                    throw new BackendException("adc value cannot be greater then 29");
                }
                _changed = true;
            }
        }
        //r8
        public byte AdcRight
        {
            get
            {
                return _boardSettings.adcRight;
            }
            // Same limit as the left side, but a change here also sets _mixerChanged, which counts
            // toward the choice of closing packet in DeviceSettingsV2.
            set
            {
                if (value == AdcRight)
                    return;
                if (value <= MaxChannelValue)
                    _boardSettings.adcRight = value;
                else
                {
                    throw new BackendException("adc value cannot be greater then 29");
                }
                _mixerChanged = true;
                _changed = true;
            }
        }
        //r10
        public UInt64 DacMixerLeft
        {
            get
            {
                return _boardSettings.dacMixerLeft;
            }
            // Any 64-bit mask is accepted; in DeviceSettingsV2 bit n stands for device id n.
            set
            {
                if (value == DacMixerLeft)
                    return;
                _boardSettings.dacMixerLeft = value;
                _mixerChanged = true;
                _changed = true;
            }
        }
        //r11
        public UInt64 DacMixerRight
        {
            get
            {
                return _boardSettings.dacMixerRight;
            }
            set
            {
                if (value == DacMixerRight)
                    return;
                _boardSettings.dacMixerRight = value;
                _mixerChanged = true;
                _changed = true;
            }
        }

        //r12       
        public bool MixerLineInLeft
        {
            // The four mixer setters are write-only and map to bits 0–3 of the R12 byte: line-in
            // left, mic left, line-in right, mic right.
            set
            {
                UpdateMixerSetting(0, value);
            }
        }

        public bool MixerMicLeft
        {
            set
            {
                UpdateMixerSetting(1, value);
            }
        }

        public bool MixerLineInRight
        {
            set
            {
                UpdateMixerSetting(2, value);
            }
        }

        public bool MixerMicRight
        {
            set
            {
                UpdateMixerSetting(3, value);
            }
        }

        private bool IsLedTurnedOn(LedState state)
        {
            return (state == LedState.On);
        }
        public LedState LeftLed
        {
            set
            {
                // The LED setters store the enum as a byte without setting _changed, so callers
                // must mark the board themselves for the LED to be sent.
                _boardSettings.ledLeft = (byte)value;
            }
        }
        public LedState RightLed
        {
            set
            {
                _boardSettings.ledRight = (byte)value;
            }
        } 

        /// <summary>
        /// Sets _changed only if the bit actually flips; _mixerChanged is not touched.
        /// </summary>
        void UpdateMixerSetting(int bitNumber, bool value)
        {
            byte res = UpdateByte(_boardSettings.mixer, bitNumber, value);
            if (res != _boardSettings.mixer)
            {
                _changed = true;
                _boardSettings.mixer = res;
            }
        }

        /// <summary>
        /// E.g. 0x0F with bit 1 cleared gives 0x0D; 0x0F with bit 4 set gives 0x1F.
        /// </summary>
        byte UpdateByte(byte oldValue, int bitNumber, bool setBit)
        {
            if (setBit)
            {
                oldValue |= (byte)(1 << bitNumber);
            }
            else
            {
                oldValue = (byte)(oldValue & ~(1 << bitNumber));
            }
            return oldValue;
        }

        /// <summary>
        /// Size and field order follow the marshalling layout of BoardSettingsV2. The array is
        /// pinned only for the copy and released straight after.
        /// </summary>
        public byte[] RawSerialize()
        {
            var boardStruct = _boardSettings as Object;
            int size = Marshal.SizeOf(boardStruct);
            byte[] arr = new byte[size];

            GCHandle h = GCHandle.Alloc(arr, GCHandleType.Pinned);
            // fDeleteOld is false because the freshly allocated array holds nothing to release.
            Marshal.StructureToPtr(boardStruct, h.AddrOfPinnedObject(),false);
            h.Free();

            return arr;
        }

        /// <summary>
        /// Used in the debug log lines.
        /// </summary>
        public override String ToString()
        {
            return String.Format("Board {0}", Number);
        }
    }
}
