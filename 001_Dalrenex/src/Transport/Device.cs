/*
 * Models one endpoint of the transport, whose numeric Id decides its role: below 32 a student, 32
 * the teacher, 34 to 37 an audio device. Each instance tracks the channel it sends on (-1 for
 * none) and a set of channels it receives. The link checks compare a student's sets against the
 * teacher device's. Input volume and phone offset live in static arrays keyed by Id, so they are
 * shared by every instance with the same Id and survive copying and Clear. Id must be set before
 * those properties are touched.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrenex.Transport
{
    public class Device
    {
        public const int MaxDevicesInGroup = 4;
        public const int MaxNumberOfGroups = 16;
        public const int MaxInputVolume = 31;
        public const int InputVolumeMinimumPossibleSetting = 24;
        public const int InputVolumeForDynamicMic = 31;
        public const int InputVolumeForElectretMic = 24;
        public const int DefaultInputVolumeForAudio = 18;
        public const int DefaultInputVolumeForStudentsAndTeachers = 24;
        public const int MaxPhoneVolumeOffset = 4;
        public const int MaxOverallPhoneVolume = 10;

        public const int TeacherChannel = 32;
        public const int TeacherDeviceId = 32;
        public const int AudioDeviceAid = 34;
        /// <summary>
        /// Audio device ids run 34 to 37 consecutively, and both IsAudioDevice overloads accept
        /// exactly that range.
        /// </summary>
        public const int AudioDeviceBid = AudioDeviceAid + 1;
        public const int AudioDevicePcid = AudioDeviceBid + 1;
        public const int AudioDeviceDid = AudioDevicePcid + 1;
        /// <summary>
        /// Audio channels are 33 through 36, one below the audio device ids, and GetAudioChannels
        /// yields exactly these four.
        /// </summary>
        public const int FirstAudioChannel = TeacherDeviceId + 1;
        public const int LastAudioChannel = TeacherDeviceId + 4;
        public const int ChannelCount = 37;
        public const int MaxDevices = 37;
        public const int NumberOfVoiceChannels = 33;
        public const int MaxStudentDevices = 32;

        /// <summary>
        /// Indexed by Id and sized 38, so indices 0 to 37 are valid; an instance whose Id is still
        /// -1 would index out of range.
        /// </summary>
        private static readonly int[] _inputVolume = new int[MaxDevices + 1];
        private static readonly int[] _phoneVolumeOffset = new int[MaxDevices + 1];

        public int InputVolume
        {
            get
            {
                return _inputVolume[Id];
            }
            // Clamps rather than rejects: 40 is stored as 31 and -5 as 0.
            set
            {
                if (value > MaxInputVolume)
                {
                    value = MaxInputVolume;
                }
                if (value < 0)
                {
                    value = 0;
                }

                _inputVolume[Id] = value;
            }
        }

        public int PhoneVolumeOffset
        {
            get
            {
                return _phoneVolumeOffset[Id];
            }
            // Unlike InputVolume, values outside -4 to 4 are ignored, so setting 5 leaves the
            // previous offset in place.
            set
            {
                if (value <= MaxPhoneVolumeOffset && value >= -MaxPhoneVolumeOffset)
                {
                    _phoneVolumeOffset[Id] = value;
                }
            }
        }

        private HashSet<int> _receiving = new HashSet<int>();

        public HashSet<int> Receiving
        {
            get
            {
                return _receiving;
            }

            // The stored set is a new sorted copy built by SortReceiving, not the set passed in,
            // so later changes to the caller's set are not seen here.
            set
            {
                _receiving = value;
                SortReceiving();
            }
        }

        public string AudioSource;
        public bool Enabled = true;
        public string Name;
        public int Sending = -1;
        public int Id = -1;
        public int GroupId = -1;

        private bool _isMixerLineIn;
        public bool MixerLineIn
        {
            get { return _isMixerLineIn; }
            set { _isMixerLineIn = value; }
        }

        private bool _isMixerMicrophone;
        public bool MixerMicrophone
        {
            get { return _isMixerMicrophone; }
            set { _isMixerMicrophone = value; }
        }

        private bool _isRightChannelMirrored;
        public bool IsRightChannelMirrored
        {
            get { return _isRightChannelMirrored; }
            set { _isRightChannelMirrored = value; }
        }

        private bool _localFeedbackEnabled;
        public bool LocalFeedbackEnabled
        {
            get { return _localFeedbackEnabled; }
            set { _localFeedbackEnabled = value; }
        }

        /// <summary>
        /// Id must be assigned before SetDefaultMixerInput, which picks the mixer input from it.
        /// </summary>
        public Device(int deviceId)
        {
            Name = deviceId.ToString();
            Id = deviceId;
            IsRightChannelMirrored = false;
            LocalFeedbackEnabled = false;
            SetDefaultMixerInput();
        }

        /// <summary>
        /// Audio devices get line in and the teacher keeps whatever flags it already has. Any other
        /// Id, including 33, gets the microphone.
        /// </summary>
        private void SetDefaultMixerInput()
        {
            // set mixer line in for audio devices
            if (IsAudioDevice())
            {
                MixerLineIn = true;
                MixerMicrophone = false;
            }
            // set nothing for teacher device
            else if (IsTeacherDevice(this))
            {
                return;
            }
            // set microphone for student device
            else
            {
                MixerLineIn = false;
                MixerMicrophone = true;
            }
        }

        /// <summary>
        /// Id is copied before the volume properties because their setters index the static arrays
        /// by Id; since the Id matches, those assignments write back the same shared slots.
        /// </summary>
        public Device(Device d)
        {
            Name = d.Name;
            Id = d.Id;

            // Through the Receiving setter this becomes a sorted copy independent of the source
            // device's set.
            Receiving = new HashSet<int>(d.Receiving);

            Sending = d.Sending;
            AudioSource = d.AudioSource;
            GroupId = d.GroupId;
            InputVolume = d.InputVolume;
            PhoneVolumeOffset = d.PhoneVolumeOffset;
            Enabled = d.Enabled;
            MixerLineIn = d.MixerLineIn;
            MixerMicrophone = d.MixerMicrophone;
            IsRightChannelMirrored = d.IsRightChannelMirrored;
            LocalFeedbackEnabled = d.LocalFeedbackEnabled;
        }

        /// <summary>
        /// Each add rebuilds the set via SortReceiving, so the Receiving reference changes after
        /// every call.
        /// </summary>
        public void AddReceiving(int channel)
        {
            Receiving.Add(channel);
            SortReceiving();
        }

        /// <summary>
        /// Removes in place without rebuilding the set, and does nothing if the channel is absent.
        /// </summary>
        public void DelReceiving(int channel)
        {
            _receiving.Remove(channel);
        }

        private void SortReceiving()
        {
            _receiving = new HashSet<int>(
                (from x in _receiving orderby x select x));
        }

        /// <summary>
        /// Resets routing and mixer state but leaves Enabled, Name and the shared volume values
        /// untouched; for the teacher the mixer flags stay as they were.
        /// </summary>
        public void Clear()
        {
            SetDefaultMixerInput();
            ClearSendingAndReceiving();
            AudioSource = null;
            GroupId = -1;
            IsRightChannelMirrored = false;
            LocalFeedbackEnabled = false;
        }

        public void ClearSendingAndReceiving()
        {
            Sending = -1;
            // Clears the existing set in place, so anyone holding the current Receiving reference
            // sees it empty.
            _receiving.Clear();
            IsRightChannelMirrored = false;
        }

        /// <summary>
        /// Removes only student channels 0 to 31, so teacher and audio channels from 32 up stay
        /// received; unlike ClearSendingAndReceiving it keeps the right channel mirror flag.
        /// </summary>
        public void ClearStudentSendingAndReceiving()
        {
            Sending = -1;
            for (int i = 0; i < MaxStudentDevices; i++)
            {
                DelReceiving(i);
            }
        }

        public bool IsStudentDevice()
        {
            return IsStudentDevice(this);
        }

        public bool IsClassDevice()
        {
            return IsClassDevice(this);
        }

        public bool IsAudioDevice()
        {
            return IsAudioDevice(this);
        }

        /// <summary>
        /// A student counts as wired when the teacher is not sending and is receiving this
        /// student's channel. For example, teacher Sending -1 and Receiving {5} with student
        /// Sending 5 gives true, but teacher Sending 32 gives false regardless.
        /// </summary>
        public bool IsWired(Device teacherDevice)
        {
            if (!IsStudentDevice())
            {
                throw new TransportException(String.Format(
                    "Device {0} is not a student device.", Id));
            }

            if (teacherDevice.Sending > -1)
            {
                return false;
            }

            if (teacherDevice.Receiving.Contains(Sending))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Requires both directions: the student receives the teacher's sending channel and the
        /// teacher receives the student's.
        /// </summary>
        public bool IsLinked(Device teacherDevice)
        {
            if (!IsStudentDevice())
            {
                throw new TransportException(String.Format(
                    "Device {0} is not a student device.", Id));
            }

            if (!Receiving.Contains(teacherDevice.Sending))
            {
                return false;
            }

            if (!teacherDevice.Receiving.Contains(Sending))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks only the teacher-to-student half of what IsLinked checks.
        /// </summary>
        public bool IsListeningTeacher(Device teacherDevice)
        {
            if (!IsStudentDevice())
            {
                throw new TransportException(String.Format(
                    "Device {0} is not a student device.", Id));
            }

            if (!Receiving.Contains(teacherDevice.Sending))
            {
                return false;
            }

            return true;
        }

        public bool IsSending()
        {
            if (Sending == -1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Idle means no sending channel and an empty receive set.
        /// </summary>
        public bool IsIdle()
        {
            return !IsSending() && !Receiving.Any();
        }

        /// <summary>
        /// Ids below 32, so 0 to 31 for Ids that fit the volume arrays.
        /// </summary>
        public static bool IsStudentDevice(Device d)
        {
            if (d.Id < TeacherDeviceId)
            {
                return true;
            }

            return false;
        }

        public static bool IsTeacherDevice(Device d)
        {
            return (d.Id == TeacherDeviceId);
        }

        /// <summary>
        /// Ids 34 to 37; Id 33 is neither audio, student nor teacher.
        /// </summary>
        public static bool IsAudioDevice(Device d)
        {
            if (d.Id >= AudioDeviceAid && d.Id <= MaxDevices)
            {
                return true;
            }

            return false;
        }

        public static bool IsAudioDevice(int id)
        {
            if (id >= AudioDeviceAid && id <= MaxDevices)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Students plus the teacher, that is Ids up to 32.
        /// </summary>
        public static bool IsClassDevice(Device d)
        {
            if (d.Id <= TeacherDeviceId)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Has no upper bound, so any channel from 33 up is treated as audio, while
        /// GetAudioChannels stops at 36.
        /// </summary>
        public static bool IsAudioChannel(int channel)
        {
            return channel >= FirstAudioChannel;
        }

        /// <summary>
        /// Loops from 33 while below ChannelCount 37, giving the four channels 33, 34, 35 and 36.
        /// </summary>
        public static List<int> GetAudioChannels()
        {
            List<int> result = new List<int>();
            for (int i = FirstAudioChannel; i < ChannelCount; i++)
            {
                result.Add(i);
            }

            return result;
        }

        public override string ToString()
        {
            return String.Format("Device {0}, Enabled: {1}", Id, Enabled);
        }
    }
}
