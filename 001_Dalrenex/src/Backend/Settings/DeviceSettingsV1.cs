/*
 * Keeps an in-memory model of 15 audio boards and pushes it to the hardware through Engine.
 * ChangeState first mutes the channels of devices absent from the given list. It then writes each
 * listed device's input channel, receive mask and volumes into the left or right half of its
 * board, and sends only the boards whose change flag is set. Device ids arrive in version 2
 * numbering and are translated to version 1 to find the board and channel. Each send is a series
 * of header 32 packets, one per board, followed by a single header 33 or 34 packet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrenex.Backend.DeviceDependent;
using Dalrenex.Transport;
using log4net;
using Dalrenex.Backend.Protocol;

namespace Dalrenex.Backend.Settings
{
    public class DeviceSettingsV1 : IDeviceSettings
    {
        private const int NumberOfBoards = 15;
        private static readonly ILog _log = LogManager.GetLogger(typeof(DeviceSettingsV1));
        private readonly Engine _engine;
        /// <summary>
        /// The index equals the board number: the constructor adds boards 0 to 14 in order, and
        /// lookups index this list directly by the computed board number.
        /// </summary>
        private readonly List<BoardV1> _boards = new List<BoardV1>();

        public DeviceSettingsV1(Engine engine)
        {
            _engine = engine;
            for (byte i = 0; i < NumberOfBoards; i++)
            {
                var board = new BoardV1(i);
                _boards.Add(board);
            }
        }

        public void RefreshSettings()
        {
            // Sends every board, not only the changed ones, followed by the empty header 33
            // packet.
            if (!SendSettingsToBoards(_boards, false))
            {
                throw new BackendException("Couldn't apply default settings");
            }
        }

        public bool ChangeState(List<Device> devices, int volumeAll, bool mute)
        {
            // Order matters: board objects are updated in memory first, and then only flagged
            // boards are sent; the result is whatever RefreshBoardWithChangedConfig returns, which
            // is true on every path.
            ApplySettingsToBoards(devices, volumeAll, mute);
            return RefreshBoardWithChangedConfig();
        }

        /// <summary>
        /// Znajduje identyfikatory urządzeń, których nie ma w devices, i wyłącza je.
        /// </summary>
        private void MuteAllMissingDevices(List<Device> devices)
        {
            // Scans version 2 ids 0 to 37 inclusive; ids rejected by IsDeviceIdCorrect have no
            // board channel to mute.
            for (int idVersion2 = 0; idVersion2 <= 37; idVersion2++)
            {
                // no device with this id (eg. tracks)
                if (!IsDeviceIdCorrect(idVersion2)) continue;

                // if device is missing, mute
                if (devices.Where(x => x.Id == idVersion2).Count() == 0)
                {
                    int idVersion1 = idVersion2.TranslateDeviceIdToVersion1();
                    int boardNumber = GetBoardNumberForDeviceIdVersion1(idVersion1);
                    BoardV1 board = _boards[boardNumber];
                    bool rightChannel = CheckIsDeviceOnRightChannelVersion1(idVersion1);

                    if (rightChannel)
                    {
                        board.AdcRight = 0;
                        board.DacMixerRight = 0;
                        _log.DebugFormat("channel right of board {0} disabled", board.ToString());
                    }
                    else
                    {
                        board.AdcLeft = 0;
                        board.DacMixerLeft = 0;
                        _log.DebugFormat("channel left of board {0} disabled", board.ToString()); 
                    }
                }
            }
            _log.Debug("appropriate boards disabled");
        }

        private bool RefreshBoardWithChangedConfig()
        {
            // Both lists are captured before any flag is cleared, so the mixer count reflects the
            // state on entry.
            List<BoardV1> boardsToRefreshSettings = _boards.Where(x => x.SettingsChanged).ToList();
            List<BoardV1> boardsToRefreshMixer = _boards.Where(x => x.MixerSettingsChanged).ToList();
            foreach (BoardV1 board in boardsToRefreshSettings)
            {
                board.SettingsChanged = false;
                board.MixerSettingsChanged = false;
            }

            int devicesCountToRefreshSettings = boardsToRefreshSettings.Count;
            int devicesCountToRefreshMixer = boardsToRefreshMixer.Count;

            if (devicesCountToRefreshSettings == 0)
            {
                return true;
            }

            // More than three boards with mixer changes selects the header 34 ending with payload
            // 1 instead of the empty header 33 packet; for example, 4 such boards give 34 and 3
            // give 33.
            if (devicesCountToRefreshMixer > 3)
            {
                SendSettingsToBoards(boardsToRefreshSettings, true);
            }
            else
            {
                SendSettingsToBoards(boardsToRefreshSettings, false);
            }
            return true;
        }

        private void AddHeaderAndSend(byte header, byte[] data, UInt32 size)
        {
            _engine.SendRawPacketWithHeader(header, data, (ushort)size);
        }

        /// <summary>
        /// Virtual so a subclass can change how one board is written; the default sends the board's
        /// serialized bytes as a single header 32 packet.
        /// </summary>
        protected virtual void ReconfigureBoard(BoardV1 b)
        {
            byte[] data = b.RawSerialize();
            byte size = (byte)data.Length;
            const byte header = 32;
            AddHeaderAndSend(header, data, size);
        }

        private bool SendSettingsToBoards(List<BoardV1> boards, bool changeWithMute)
        {
            if (_log.IsDebugEnabled) _log.DebugFormat("Sending settings to {0} boards", boards.Count);
            foreach (var board in boards)
            {
                ReconfigureBoard(board);
            }

            if (changeWithMute)
            {
                // Sent once after all board packets, not once per board.
                AddHeaderAndSend(34, new[] { (byte)1 }, 1);
            }
            else
            {
                AddHeaderAndSend(33, new byte[0], 0);
            }
            if (_log.IsDebugEnabled) _log.DebugFormat("Sending finished");
            return true;
        }

        public static bool IsDeviceIdCorrect(int deviceIdVersion2)
        {
            // Rejects 24 to 31, 33 and anything above 37; within 0 to 37 this leaves 0 to 23, 32
            // and 34 to 37.
            if (deviceIdVersion2 >= 24 && deviceIdVersion2 < 32
                || deviceIdVersion2 == 33
                || deviceIdVersion2 > 37)
            {
                return false;
            }

            return true;
        }

        private static void AssertDeviceIdValid(int deviceId)
        {
            if (!IsDeviceIdCorrect(deviceId))
            {
                throw new BackendException("Invalid device id: " + deviceId);
            }
        }

        /// <summary>
        /// Liczone dla wersji 1 ID urządzeń
        /// </summary> 
        public static int GetBoardNumberForDeviceIdVersion1(int deviceId)
        {
            // Up to id 24, ids pair two per board (5 gives board 2, 24 gives board 12); above 24
            // the pairing shifts by one, so 25 and 26 give board 13 and 27 and 28 give board 14,
            // the last board.
            if (deviceId <= 24)
            {
                return deviceId / 2;
            }

            return (deviceId + 1) / 2;
        }

        /// <summary>
        /// Below 24, odd ids are on the right; 24 sits alone on the left of board 12; above 24,
        /// even ids are on the right, so 25 is left and 26 is right on board 13.
        /// </summary>
        public static bool CheckIsDeviceOnRightChannelVersion1(int deviceId)
        {
            //Liczone dla id w wersji 1
            if (deviceId == 24)
            {
                return false;
            }
            if (deviceId < 24)
            {
                return deviceId % 2 == 1;
            }
            return deviceId % 2 == 0;
        }

        private void ApplySettingsToBoards(List<Device> devices, int masterVolume, bool mute)
        {
            _log.Info(String.Format("changing settings: {0}", DateTime.Now));
            MuteAllMissingDevices(devices);

            // Collects one line per device, built only when debug logging is on, and logs them
            // once after the loop.
            string devicesInLineStr = Environment.NewLine;
            foreach (var device in devices)
            {
                // Devices with ids rejected by IsDeviceIdCorrect are skipped and leave their board
                // untouched.
                if (!IsDeviceIdCorrect(device.Id))
                {
                    continue;
                }

                int deviceIdVersion1 = device.Id.TranslateDeviceIdToVersion1();
                int boardNumber = GetBoardNumberForDeviceIdVersion1(deviceIdVersion1);
                var board = _boards[boardNumber];
                bool rightChannel = CheckIsDeviceOnRightChannelVersion1(deviceIdVersion1);

                var channelNumber = device.Sending.TranslateChannelToVersion1();
                byte adcSetting = 0;
                // The ADC value is the version 1 channel plus one, so 0 means the device sends on
                // no channel; channel 0 becomes 1.
                if (channelNumber >= 0) adcSetting = (byte)(channelNumber + 1);
                byte inputVolume = 0;
                // The device's InputVolume, cast to byte so only the low 8 bits remain, is written
                // to the board's Aux volume for this channel.
                byte outputVolume = (byte)device.InputVolume;
                uint dacMixer = 0;
                // Audio devices keep a zero DAC mask, and with a zero mask the phone volume also
                // stays 0; otherwise it comes from the device offset, the master volume and the
                // mute flag.
                if (!device.IsAudioDevice())
                {
                    dacMixer = HashsetToMask(device.Receiving);
                }
                if (dacMixer != 0)
                {
                    inputVolume = SettingsManager.ConvertPhoneVolume(device.PhoneVolumeOffset, masterVolume, mute);
                }

                if (_log.IsDebugEnabled)
                {
                    devicesInLineStr += rightChannel ? "RIGHT\t" : "LEFT\t";
                    devicesInLineStr += LogDeviceToLine(device, adcSetting, dacMixer, masterVolume, mute);
                }

                // All four fields go to one half of the board, so the device on the other channel
                // of that board keeps what was set for it earlier.
                if (rightChannel)
                {
                    board.AdcRight = adcSetting;
                    board.DacMixerRight = dacMixer;
                    board.PhoneRightVolume = inputVolume;
                    board.AuxRightVolume = outputVolume;
                }
                else
                {
                    board.AdcLeft = adcSetting;
                    board.DacMixerLeft = dacMixer;
                    board.PhoneLeftVolume = inputVolume;
                    board.AuxLeftVolume = outputVolume;
                }
                
            }

            if (_log.IsDebugEnabled)
            {
                _log.Debug(devicesInLineStr);
            }
        }

        /// <summary>
        /// input: HashSet of channels to set
        /// output: bit mask
        /// </summary>
        public static uint HashsetToMask(HashSet<int> hashsetV2)
        {
            const int numbitsint = 32;
            UInt32 ret = 0;
            // Each channel is translated from version 2 to version 1 and becomes one bit; for
            // example, version 1 channels 0 and 3 give 0x9.
            foreach (int i in hashsetV2)
            {
                var channelV1 = i.TranslateChannelToVersion1();
                if (channelV1 < 0)
                {
                    continue; // Ignore "not sending or receiving"
                }
                // C# masks a 32-bit shift count to its low 5 bits, so channel 32 would silently
                // set bit 0; values of 32 or more throw instead.
                if (channelV1 >= numbitsint)
                    throw new BackendException(
                        String.Format("Cannot convert hashset to bit mask: to big value {0}", channelV1));
                ret |= (UInt32)1 << channelV1;
            }
            return ret;
        }

        private string LogDeviceToLine(Device d, byte adc, UInt32 dacMixer, int masterVolume, bool mute)
        {
            // Columns are padded for alignment, the DAC mask is printed in hex, and the phone
            // volume is recomputed from the same inputs used for the board.
            string ret = string.Format("{0,15} ({1,2})", DeviceHelper.GetDeviceDescription(d.Id), d.Id);
            ret += string.Format(", ADC {0,2}, DAC {1,8:X}, InVolume {2,2} ({3,2}), OutVolume {4,2} ({5,2})",
                                 adc,
                                 dacMixer,
                                 d.InputVolume,
                                 (byte)d.InputVolume,
                                 d.PhoneVolumeOffset,
                                 SettingsManager.ConvertPhoneVolume(d.PhoneVolumeOffset,
                                                                    masterVolume,
                                                                    mute));
            ret += Environment.NewLine;
            return ret;
        }

        public void SetCustomSetting(string keyName, object value)
        {
            // Only the Deemp key with a DeemphasisType value is acted on; any other key or value
            // type is ignored without error.
            if (keyName == "Deemp" && value is DeemphasisType)
            {
                SetDeemphasis((DeemphasisType)value);
            }
        }

        private void SetDeemphasis(DeemphasisType value)
        {
            // Every board gets the same value, and then RefreshSettings resends all boards.
            foreach (BoardV1 board in _boards)
            {
                board.Deemphasis = value;
            }
            RefreshSettings();
        }
    }
}
