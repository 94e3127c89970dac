/*
 * Keeps an in-memory model of 19 boards and pushes it to the hardware through the engine; each
 * board carries two device channels. Device id d lives on board d/2, on the left channel for even
 * ids and the right for odd ones. ChangeState first writes a device list into the boards, zeroing
 * channels that no listed device uses. It then sends only boards whose change flag is set. LED
 * changes from the user interface mark a board changed and take the same send path. Every send is
 * one packet per board followed by a single closing packet, whose header depends on how many
 * boards had mixer changes.
 */
using System;
using System.Collections.Generic;
using Dalrenex.Properties;
using Dalrenex.Backend.Protocol;
using Dalrenex.Backend.Protocol.Packets;
using Dalrenex.Transport;
using Dalrenex.Backend.Settings.HardwareV2;
using System.Linq;
using log4net;

namespace Dalrenex.Backend.Settings
{
    public class DeviceSettingsV2 : IDeviceSettings
    {
        const int NumberOfBoards = 19;
        static readonly ILog _log = LogManager.GetLogger(typeof(DeviceSettingsV2));
        readonly List<BoardV2> _boards = new List<BoardV2>();
        readonly UserInterfaceManager _uiManager;
        readonly Engine _engine;

        /// <summary>
        /// Creates boards numbered 0 to 18, the full range BoardV2 accepts.
        /// </summary>
        public DeviceSettingsV2(Engine engine)
        {
            _uiManager = UserInterfaceManager.Instance;
            _engine = engine;
            _engine.Error += engine_Error;
            _engine.PacketReceived += engine_PacketReceived;
            _uiManager.LedChanged += uiManager_LedChanged;
            for (byte i = 0; i < NumberOfBoards; i++)
            {
                _boards.Add(new BoardV2(i));
            }
        }

        /// <summary>
        /// A reconfiguration request resends every board, not just changed ones. Board status
        /// payloads are forwarded to the UI keyed by their board id. Other commands are ignored.
        /// </summary>
        void engine_PacketReceived(ApPacket packet)
        {
            switch (packet.Command)
            {
                case ApPacketType.ReconfigurationRequestPacket:
                    {
                        RefreshSettings();
                    }
                    break;
                case ApPacketType.BoardStatusPacket:
                    {
                        var position = packet.Payload as BoardStatusPacket;
                        _uiManager.BoardStatusChanged(position.BoardId, position);
                    }
                    break;
            }

        }

        void engine_Error(string message)
        {
        }

        /// <summary>
        /// Sends all boards without mute and leaves their change flags as they are, so boards still
        /// flagged are sent again by the next changed-config refresh.
        /// </summary>
        public void RefreshSettings()
        {
            if (!SendSettingsToBoards(_boards, false))
                throw new BackendException("Couldn't apply default settings");
        }

        /// <summary>
        /// Returns the result of the changed-config refresh, which in this code is always true.
        /// </summary>
        public bool ChangeState(List<Device> devices, int volumeAll, bool mute)
        {
            ApplySettingsToBoards(devices, volumeAll, mute);
            return RefreshBoardWithChangedConfig();
        }

        /// <summary>
        /// Board b owns ids 2b and 2b+1. E.g. board 3 with no id 7 in the list gets its right ADC
        /// and DAC mixer zeroed, which also flags it changed if they were nonzero.
        /// </summary>
        void MuteAllMissingDevices(List<Device> devices)
        {
            foreach (var b in _boards)
            {
                int leftCount = devices.Where(x => x.Id == b.Number*2).ToList().Count;
                int rightCount = devices.Where(x => x.Id == b.Number*2 + 1).ToList().Count;

                if (leftCount == 0)
                {
                    b.AdcLeft = 0;
                    b.DacMixerLeft = 0;
                    _log.DebugFormat("channel left of board {0} disabled", b.ToString());
                }
                if (rightCount == 0)
                {
                    b.AdcRight = 0;
                    b.DacMixerRight = 0;
                    _log.DebugFormat("channel right of board {0} disabled", b.ToString());
                }
            }
            _log.Debug("appropriate boards disabled");
        }

        bool RefreshBoardWithChangedConfig()
        {
            // Both lists are taken before any flag is reset, so the mixer count reflects this
            // round's edits.
            List<BoardV2> boardsToUpdate = _boards.Where(x => x.SettingsChanged).ToList();
            List<BoardV2> boardsChangedMixer = _boards.Where(x => x.MixerSettingsChanged).ToList();
            // Flags are reset before sending, so a send that throws does not leave these boards
            // marked for the next call.
            foreach (var b in boardsToUpdate)
            {
                b.SettingsChanged = false;
                b.MixerSettingsChanged = false;
            }

            int boardCount = boardsToUpdate.Count;
            int mixerCount = boardsChangedMixer.Count;
            if (boardCount == 0)
                return true;
            // More than three boards with mixer changes, e.g. four, selects the closing packet
            // with header 0x22 and payload 0x01; three or fewer use the empty 0x21 packet.
            if (mixerCount > 3)
                SendSettingsToBoards(boardsToUpdate, true);
            else
                SendSettingsToBoards(boardsToUpdate, false);
            return true;
        }

        /// <summary>
        /// Virtual, so a subclass can override how packets leave; the size is narrowed to ushort.
        /// </summary>
        protected virtual void AddHeaderAndSend(byte header, byte[] data, UInt32 size)
        {
            _engine.SendRawPacketWithHeader(header, data, (ushort) size);
        }

        /// <summary>
        /// The payload is the board's marshalled settings. Its length is cast to byte, so the
        /// serialized size must stay at or below 255 bytes for the header to carry it correctly.
        /// </summary>
        protected virtual void ReconfigureBoard(BoardV2 b)
        {
            byte[] serialized = b.RawSerialize();
            byte len = (byte) serialized.Length;
            AddHeaderAndSend(0x20, serialized, len);
        }

        /// <summary>
        /// Order matters: every board packet goes out before the single closing packet. Always
        /// returns true, so failures surface only as exceptions.
        /// </summary>
        private bool SendSettingsToBoards(List<BoardV2> boards, bool changeWithMute)
        {
            if (_log.IsDebugEnabled)
                _log.DebugFormat("Sending settings to {0} boards", boards.Count);
            foreach (var b in boards)
            {
                ReconfigureBoard(b);
            }
            if (changeWithMute)
            {
                AddHeaderAndSend(0x22, new byte[] {0x01}, 1);
            }
            else
            {
                AddHeaderAndSend(0x21, new byte[] { }, 0);
            }
            if (_log.IsDebugEnabled)
                _log.DebugFormat("Sending finished");
            return true;
        }

        /// <summary>
        /// Runs on each UI LED change and sends at once, which also sends any board left flagged by
        /// earlier edits.
        /// </summary>
        void uiManager_LedChanged(int deviceId, LedState buttonActive)
        {
            UpdateDeviceLedState(deviceId);
            RefreshBoardWithChangedConfig();
        }

        /// <summary>
        /// E.g. ids 32 and 33 both map to board 16.
        /// </summary>
        public static int GetBoardNumberForDevice(int deviceId)
        {
            return deviceId/2;
        }

        /// <summary>
        /// The LED setters on BoardV2 don't flag a change, so the board is marked here explicitly,
        /// even when the state is the same.
        /// </summary>
        void UpdateDeviceLedState(int deviceId)
        {
            LedState state = _uiManager.GetLedState(deviceId);
            int boardNumber = GetBoardNumberForDevice(deviceId);
            BoardV2 board = _boards[boardNumber];
            bool rightChannel = CheckIsDeviceOnRightChannel(deviceId);
            if (rightChannel)
            {
                board.RightLed = state;
            }
            else
            {
                board.LeftLed = state;
            }
            board.SettingsChanged = true;
        }

        void UpdateBoardsWithLedStates()
        {
            // Covers ids 0 to 36; 36/2 = 18 is the last board.
            for (int i = 0; i < 37; i++)
            {
                UpdateDeviceLedState(i);
            }
        }

        public static bool CheckIsDeviceOnRightChannel(int id)
        {
            return (id % 2) != 0;
        }

        public bool IsDeviceOnRightChannel(Device device)
        {
            return CheckIsDeviceOnRightChannel(device.Id);
        }

        /// <summary>
        /// Missing channels are zeroed first, then each listed device overwrites its own channel,
        /// so no device in the list stays muted by that step.
        /// </summary>
        void ApplySettingsToBoards(List<Device> devices, int masterVolume, bool mute)
        {
            _log.Info(string.Format("changing settings: {0}", DateTime.Now));
            MuteAllMissingDevices(devices);
            string strLog = Environment.NewLine;
            foreach (var d in devices)
            {
                int boardNumber = GetBoardNumberForDevice(d.Id);
                BoardV2 board = _boards[boardNumber];
                bool rightChannel = IsDeviceOnRightChannel(d);
                // Sending above 38 aborts the whole update. Boards edited by earlier devices in
                // the list keep their new values and flags.
                if (d.Sending > 38)
                {
                    throw new BackendException(
                        String.Format("Sending channel {0} in device {1} is to high", d.Sending, d.Id));
                }
                byte adc = 0;
                // A negative Sending means no input and maps to ADC 0; otherwise ADC is one-based,
                // e.g. Sending 5 gives ADC 6.
                if (d.Sending >= 0)
                {
                    adc = (byte)(d.Sending + 1);
                }

                byte phoneVolume = 0;
                byte auxVolume = (byte)d.InputVolume;
                ulong dacMixer = 0;
                // Receiving ids become a 64-bit mask through HashsetToMask; audio devices always
                // get an empty mask.
                if (!d.IsAudioDevice())
                {
                    dacMixer = HashsetToMask(d.Receiving);
                }

                //to protect from magnetic feedback we disable phone volume for the device which doesn't receive anything
                if ((dacMixer != 0) || d.LocalFeedbackEnabled)
                {
                    phoneVolume = SettingsManager.ConvertPhoneVolume(d.PhoneVolumeOffset, masterVolume, mute);
                }

                if (_log.IsDebugEnabled)
                {
                    strLog += (rightChannel) ? "RIGHT\t" : "LEFT\t";
                    strLog += LogDeviceToLine(d, adc, dacMixer, masterVolume, mute);
                }

                // Bypass follows only the left-channel device of a board.
                if (rightChannel)
                {
                    board.AdcRight = adc;
                    board.DacMixerRight = dacMixer;
                    board.PhoneRightVolume = phoneVolume;
                    board.AuxRightVolume = auxVolume;
                    board.MixerLineInRight = d.MixerLineIn;
                    board.MixerMicRight = d.MixerMicrophone;
                }
                else
                {
                    board.AdcLeft = adc;
                    board.DacMixerLeft = dacMixer;
                    board.PhoneLeftVolume = phoneVolume;
                    board.AuxLeftVolume = auxVolume;
                    board.MixerLineInLeft = d.MixerLineIn;
                    board.MixerMicLeft = d.MixerMicrophone;
                    board.Bypass = d.LocalFeedbackEnabled;
                }
                //imho it's really evil: main device of the class should ALWAYS be installed left so any_id=32 devices should be always installed left
                if (d.Id == Device.TeacherDeviceId)
                {
                    // Runs after the channel assignment above, so for the teacher id it overrides
                    // the board's right-channel mix with either a copy of this device's settings
                    // or zeros. Right ADC and aux volume are left alone. A right-channel device
                    // later in the list on the same board overwrites these values again.
                    if (d.IsRightChannelMirrored)
                    {
                        board.DacMixerRight = dacMixer;
                        board.PhoneRightVolume = phoneVolume;
                        board.MixerLineInRight = d.MixerLineIn;
                        board.MixerMicRight = d.MixerMicrophone;
                    }
                    else
                    {
                        board.DacMixerRight = 0;
                        board.PhoneRightVolume = 0;
                        board.MixerLineInRight = false;
                        board.MixerMicRight = false;
                    }
                }
            }

            if (_log.IsDebugEnabled)
            {
                _log.Debug(strLog);
            }
        }
        /// <summary>
        /// Negative ids are skipped and 64 or more throws; e.g. {0, 3, -1} gives 0b1001 = 0x9, and
        /// an empty set gives 0.
        /// </summary>
        public static UInt64 HashsetToMask(HashSet<int> hashset)
        {
            UInt64 res = 0;
            foreach (int i in hashset)
            {
                if (i < 0)
                    continue;
                if (i >= 64)
                    throw new BackendException(string.Format("Cannot convert hashset to bit mask: to big value {0}", i));
                res |= 1ul << (byte)i;
            }
            return res;
        }

        string LogDeviceToLine(Device d, byte adc, UInt64 dacMixer, int masterVolume, bool mute)
        {
            // Pads the description to 15 characters and shows the DAC mask in hex. Input volume
            // appears both as the int and after the byte cast that is actually stored.
            var row = String.Format("{0,15} ({1,2})", DeviceHelper.GetDeviceDescription(d.Id), d.Id);
            row += String.Format(", ADC {0,2}, DAC {1,8:X}, InVolume {2,2} ({3,2}), OutVolume {4,2} ({5,2})", 
                adc, dacMixer, d.InputVolume, (Byte) d.InputVolume, d.PhoneVolumeOffset,
                SettingsManager.ConvertPhoneVolume(d.PhoneVolumeOffset, masterVolume, mute));
            row += Environment.NewLine;
            return row;
        }

        /// <summary>
        /// Only the key "deemp" with a DeemphasisType value has any effect; other keys or value
        /// types are ignored without error.
        /// </summary>
        public void SetCustomSetting(string keyName, object value)
        {
            if (keyName == "deemp" && value is DeemphasisType)
            {
                SetDeemphasis((DeemphasisType) value);
            }
        }

        /// <summary>
        /// Sets every board, then resends all of them, so the value reaches every board even where
        /// it was already equal and no flag was set.
        /// </summary>
        private void SetDeemphasis(DeemphasisType value)
        {
            foreach (var board in _boards)
            {
                board.Deemphasis = value;
            }
            RefreshSettings();
        }
    }
}
