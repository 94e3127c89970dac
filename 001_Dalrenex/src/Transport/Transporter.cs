/*
 * Keeps the audio routing between student, teacher and audio devices. Each Device has one sending
 * channel (-1 for none) and a set of received channels, and the methods here rewire those sets for
 * the lector, conversation, reading, group, SelfPc and audio-playback modes; they also link or
 * wire single devices to the teacher and start or stop recordings through the driver's recorder.
 * All mutable state sits in one TransporterState object, and whole snapshots of it are saved under
 * string keys and restored later to undo a lector session, an audio playback or a teacher calling
 * a student. Public actions change the devices and then call ReleaseModeChangedEvent, which sends
 * a copy of the devices to the driver on a background thread, rewrites the log file and raises
 * ModeChanged. Several audio, recording and teacher-joining actions first look for a pending
 * teacher-call snapshot; if one exists, they restore it and publish instead of doing their own
 * work.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using log4net;
using Dalrenex.Backend;
using Dalrenex.Logic;
using Dalrenex.Models;
using Dalrenex.Protection;

namespace Dalrenex.Transport {
    /// <summary>
    /// Devices are reached through _state, and ReleaseModeChangedEvent is the point where the
    /// driver and the ModeChanged listeners learn of a change. Callers that mutate routing through
    /// the public methods get that publish at the end of most toggles.
    /// </summary>
    public class Transporter {
        private static readonly ILog Log = LogManager.GetLogger(typeof (Transporter));
        /// <summary>
        /// Name of the file in the application data folder that Dump overwrites on every publish
        /// with the routing grid, volumes and recording summary.
        /// </summary>
        public const string LogFile = "transporter.log";
        /// <summary>
        /// Receives routing states from SendToDriver and also supplies the recorder, the feature
        /// flags and the bus positions read by Dump.
        /// </summary>
        public IDriver BackendDriver;
        private readonly IMetadataProvider _metadataProvider;
        /// <summary>
        /// Every proxied property below reads through this field. RestoreTransporter replaces the
        /// whole object, so Device references taken before a restore point at the old state's
        /// devices, not the live ones.
        /// </summary>
        private TransporterState _state;

        /// <summary>
        /// Backing value for the public JoinTeacherWithAudio1. Writing it here stores the flag in
        /// _state without running the public setter's ChangeTeacherJoining, which ModeDefault and
        /// ChangeTeacherJoining rely on.
        /// </summary>
        private bool _joinTeacherWithAudio1 
        {
            get { return _state.JoinTeacherWithAudio1; }
            set { _state.JoinTeacherWithAudio1 = value; }
        }


        /// <summary>
        /// Same as _joinTeacherWithAudio1, for the second audio group.
        /// </summary>
        private bool _joinTeacherWithAudio2
        {
            get { return _state.JoinTeacherWithAudio2; }
            set { _state.JoinTeacherWithAudio2 = value; }
        }

        /// <summary>
        /// This list belongs to _state, so after RestoreTransporter it is a different list. Look
        /// devices up again by Id instead of keeping references across a restore.
        /// </summary>
        public List<Device> DeviceCollection { get { return _state.DeviceCollection; } }

        /// <summary>
        /// Countdown consumed by ReleaseModeChangedEventWithCounterCheck; every publish copies it
        /// into TransportEventArgs.
        /// </summary>
        public int ManualCounter
        {
            get { return _state.ManualCounter; }
            private set { _state.ManualCounter = value; }
        }

        /// <summary>
        /// Group size last given to CreateGroupHelper. The DeviceMode setter zeroes it whenever any
        /// mode other than Groups is set, and IsNonStandardGroup and IsGroup2Mode read it.
        /// </summary>
        public int GroupSize 
        { 
            get { return _state.GroupSize; }
            private set { _state.GroupSize = value; }
        }

        /// <summary>
        /// Keys under which _storage keeps snapshots of _state: the routing before lector mode, the
        /// two routings swapped by ToggleAudioSwitch, and the routing saved before
        /// LinkDeviceToTeacher.
        /// </summary>
        const string StateLector = "before_lector";
        const string StateAudio1 = "before_audio1";
        const string StateAudio2 = "before_audio2";
        const string StateBeforeCallingStudent = "before_calling_student";

        private readonly TransporterStateStorage _storage;

        /// <summary>
        /// ReleaseModeChangedEvent assigns this property on every publish, so the setter's side
        /// effects run each time, not only on real mode changes.
        /// </summary>
        public Mode DeviceMode
        {
            get { return _state.DeviceMode; }
            set
            {
                // Publishing any mode but GroupsManual drops the manual mode logic, so the manual
                // click handlers then do nothing.
                if (value != Mode.GroupsManual)
                {
                    ModeLogic = null;
                }

                // Publishing any mode but Lector discards the lector snapshot. For example,
                // publishing Convo while in Lector makes the next ToggleLector save a fresh
                // snapshot instead of restoring the old one.
                if (value != Mode.Lector) {
                    _storage.Remove(StateLector);
                }

                if (value != Mode.Groups) {
                    _state.GroupSize = 0;
                }

                _state.DeviceMode = value;
            }
        }

        /// <summary>
        /// Read once per publish and handed to the driver with the device copies; changing it has
        /// no effect until the next ReleaseModeChangedEvent.
        /// </summary>
        public bool Mute;
        public IRecorder Recorder { get { return BackendDriver.Recorder; } }

        /// <summary>
        /// Set only by ModeManualGroups. The manual click handlers and GetGroupKindForDevice use it
        /// only when it is a ModeManual.
        /// </summary>
        public Dalrenex.Transport.Modes.BaseMode ModeLogic;
        
        /// <summary>
        /// First throws if no device has the Id. InitDevices adds one device each for the teacher
        /// and the four audio Ids, so these lookups succeed on the state built at construction.
        /// </summary>
        public Device TeacherDevice {
            get { return DeviceCollection.First(x => x.Id == Device.TeacherDeviceId); }
        }
        public Device AudioADevice {
            get { return DeviceCollection.First(x => x.Id == Device.AudioDeviceAid); }
        }
        public Device AudioBDevice {
            get { return DeviceCollection.First(x => x.Id == Device.AudioDeviceBid); }
        }
        public Device AudioPcDevice {
            get { return DeviceCollection.First(x => x.Id == Device.AudioDevicePcid); }
        }
        public Device AudioDDevice {
            get { return DeviceCollection.First(x => x.Id == Device.AudioDeviceDid); }
        }

        /// <summary>
        /// Master volume, kept between 0 and 10 by VolumeUp and VolumeDown. It starts at 5 until
        /// LoadVolume reads the saved value.
        /// </summary>
        private int _volume = 5;
        public int Volume { get { return _volume; } }

        /// <summary>
        /// Each step publishes at once so the driver gets the new level. At 10 the call changes
        /// nothing and publishes nothing.
        /// </summary>
        public void VolumeUp()
        {
            if (_volume < 10)
            {
                _volume++;
                ReleaseModeChangedEvent();
            }
        }

        /// <summary>
        /// Mirror of VolumeUp: at 0 nothing happens and no event is raised.
        /// </summary>
        public void VolumeDown() {
            if (_volume > 0)
            {
                _volume--;
                ReleaseModeChangedEvent();
            }
        }

        /// <summary>
        /// Stores each device's phone offset and input volume under its Id, plus the master volume,
        /// then writes the settings out.
        /// </summary>
        public void SaveVolume()
        {
            foreach(Device device in DeviceCollection) {
                MainSettings.Instance.PhoneVolumeOffset[device.Id] = device.PhoneVolumeOffset;
                MainSettings.Instance.InputVolume[device.Id] = device.InputVolume;
            }

            MainSettings.Instance.MasterVolume = _volume;
            MainSettings.Instance.SaveSettings();
        }

        /// <summary>
        /// Reads the same keys back without publishing, so the driver keeps the old levels until
        /// the next ReleaseModeChangedEvent.
        /// </summary>
        public void LoadVolume()
        {
            foreach(Device device in DeviceCollection) {
                device.PhoneVolumeOffset = MainSettings.Instance.PhoneVolumeOffset[device.Id];
                device.InputVolume = MainSettings.Instance.InputVolume[device.Id];
            }
            _volume = MainSettings.Instance.MasterVolume;
        }

        /// <summary>
        /// Walks DeviceCollection in list order and stops at the first audio device. Devices listed
        /// before it get the default input volume; that device and every later one keep their
        /// level.
        /// </summary>
        public void LoadDefaultVolumeForSerialNumber()
        {
            var volume = GetDefaultInputVolume();

            foreach(var device in DeviceCollection)
            {
                if (device.IsAudioDevice())
                {
                    break;
                }

                device.InputVolume = volume;
            }
        }

        /// <summary>
        /// Uses full input volume when the hardware has no configurable mic input or the serial
        /// number leaves the microphone unknown. Otherwise it picks the dynamic or electret preset.
        /// </summary>
        private int GetDefaultInputVolume()
        {
            var isConfigurableMicInput = BackendDriver.HasFeature(HardwareFeatures.ConfigurableMicType);
            var microphoneType = SerialNumber.Instance.Microphone;

            if (!isConfigurableMicInput || microphoneType == MicrophoneType.Unknown)
            {
                return Device.MaxInputVolume;
            }

            if (microphoneType == MicrophoneType.Dynamic)
            {
                return Device.InputVolumeForDynamicMic;   
            }

            return Device.InputVolumeForElectretMic;
        }

        /// <summary>
        /// _state and BackendDriver must be set before InitDevices, because InitDevices ends with a
        /// publish that starts a driver send and calls Dump, which reads the driver's recorder.
        /// </summary>
        public Transporter(IDriver driver, int studentDevices, IMetadataProvider metadataProvider) {
            _metadataProvider = metadataProvider;
            _storage = new TransporterStateStorage();
            _state = new TransporterState();

            BackendDriver = driver;
            InitDevices(studentDevices);
        }

        /// <summary>
        /// Student Ids run from 0 to students-1, followed by the teacher and the four audio
        /// devices. Ending with a Default publish pushes the initial empty routing to the driver.
        /// </summary>
        void InitDevices(int students) {            
            DeviceCollection.Clear();

            for (var i = 0; i < students; i++) {
                AddDeviceWithId(i);
            }

            AddDeviceWithId(Device.TeacherDeviceId);
            AddDeviceWithId(Device.AudioDeviceAid);
            AddDeviceWithId(Device.AudioDeviceBid);
            AddDeviceWithId(Device.AudioDevicePcid);
            AddDeviceWithId(Device.AudioDeviceDid);

            RefreshTeacherDeviceMicType();

            ReleaseModeChangedEvent(Mode.Default);
        }

        private void AddDeviceWithId(int id)
        {
            var device = new Device(id);
            DeviceCollection.Add(device);
        }

        /// <summary>
        /// A wireless teacher microphone is mixed from line in rather than the microphone input.
        /// The change reaches the driver only on the next publish.
        /// </summary>
        public void RefreshTeacherDeviceMicType()
        {
            if (MainSettings.Instance.WirelessTeacher)
            {
                TeacherDevice.MixerLineIn = true;
                TeacherDevice.MixerMicrophone = false;
            }
            else
            {
                TeacherDevice.MixerLineIn = false;
                TeacherDevice.MixerMicrophone = true;
            }
        }

        public event TransportEventHandler ModeChanged;

        protected void OnModeChanged(TransportEventArgs e) {
            if (ModeChanged != null) {
                ModeChanged(this, e);
            }
        }

        /// <summary>
        /// Counts ManualCounter down and switches to the given mode only when it reaches zero;
        /// until then it republishes the current mode. Example: with the counter at 2, the first
        /// call leaves 1 and keeps the mode, and the second leaves 0 and publishes mode.
        /// </summary>
        protected void ReleaseModeChangedEventWithCounterCheck(Mode mode) {
            if (ManualCounter > 0) {
                ManualCounter -= 1;
            }

            if (ManualCounter == 0) {
                ReleaseModeChangedEvent(mode);
            } else ReleaseModeChangedEvent();
        }

        /// <summary>
        /// Republishes the unchanged state, which resends it to the driver, rewrites the log file
        /// and notifies listeners.
        /// </summary>
        public void Kick() {
            ReleaseModeChangedEvent();
        }

        public void ReleaseModeChangedEvent() {
            ReleaseModeChangedEvent(DeviceMode, ManualCounter);
        }

        /// <summary>
        /// Publishes the given mode with the current ManualCounter.
        /// </summary>
        public void ReleaseModeChangedEvent(Mode mode) {
            ReleaseModeChangedEvent(mode, ManualCounter);
        }

        /// <summary>
        /// Assigning DeviceMode here runs its setter side effects on every publish, including
        /// dropping the lector snapshot outside Lector and zeroing GroupSize outside Groups.
        /// </summary>
        public void ReleaseModeChangedEvent(Mode mode, int count) {
            DeviceMode = mode;
            ManualCounter = count;

            // Modes with an enum value of 100 or more are not sent to the driver. The driver call
            // runs on its own thread and is not awaited; it gets a copy of the devices, so later
            // changes do not reach it mid-send.
            if (!IsInManualMode()) {
                var devices = DeviceCollection.Select(x => new Device(x)).ToList();
                // Volume and mute are captured now, so the thread sends this moment's values even
                // if they change before it runs.
                var volume = _volume;
                var mute = Mute;
                // The serial is taken on the calling thread, so it follows the order of publishes,
                // not the order in which the threads get scheduled.
                var serial = Interlocked.Increment(ref _driverStateSerial);
                var thread = new Thread(() => SendToDriver(devices, volume, mute, serial));
                thread.Start();
            }
            // Dump rewrites the log file on the caller's thread while the driver send may still be
            // running. Listeners are notified last, so they see the mode and counter just stored.
            Dump();
            OnModeChanged(new TransportEventArgs(DeviceMode, ManualCounter));

            Log.Debug("transporter mode changed");
        }

        /// <summary>
        /// Serializes driver calls and guards _driverStateSent; _driverStateSerial is only touched
        /// through Interlocked.
        /// </summary>
        private readonly object _driverStateLock = new object();
        /// <summary>
        /// Last serial handed out by ReleaseModeChangedEvent.
        /// </summary>
        private int _driverStateSerial;
        /// <summary>
        /// Serial of the newest state passed to the driver so far.
        /// </summary>
        private int _driverStateSent;

        /// <summary>
        /// A state that a newer one has already overtaken is not sent, so the driver ends on the
        /// latest routing whatever order the threads run in.
        /// </summary>
        private void SendToDriver(List<Device> devices, int volume, bool mute, int serial)
        {
            lock (_driverStateLock)
            {
                // Example: publishes 3 and 4 start two threads; if 4 takes the lock first,
                // _driverStateSent becomes 4, and thread 3 then returns without calling the
                // driver.
                if (serial < _driverStateSent) return;
                _driverStateSent = serial;
                BackendDriver.ChangeState(devices, volume, mute);
            }
        }

        /// <summary>
        /// Covers every device, including audio and disabled ones. A device counts if it has a
        /// sending channel other than -1 or any received channel. EnableDevice and DisableDevice
        /// refuse to act while this is true.
        /// </summary>
        public bool IsAnyDeviceNotDefault() {
            foreach (var device in DeviceCollection) {
                if (device.Receiving.Count != 0 || device.Sending != -1) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Throws for devices that are not class devices. Otherwise it reports whether the recorder
        /// has the device's sending channel.
        /// </summary>
        public bool IsRecorded(Device d) {
            if (!d.IsClassDevice()) {
                throw new TransportException(string.Format("Device {0} is not a class device.", d.Id));
            }
            return Recorder.IsChannelRecorded(d.Sending);
        }

        /// <summary>
        /// A group with no enabled student devices counts 0 of 0 and is reported as recorded.
        /// </summary>
        public bool IsRecordedGroup(int groupId) {
            var recorded = GetStudentDevices().Count(x => x.GroupId == groupId && IsRecorded(x));
            var all = GetStudentDevices().Count(x => x.GroupId == groupId);

            return recorded == all;
        }

        private RecordMetadata GetMetadataForDevice(Device device)
        {
            return _metadataProvider.GetAuthorMetadata(device.Id);
        }
        
        private RecordMetadata GetMetadataForGroupId(int groupId)
        {
            var group = GetStudentDevices().Where(x => x.GroupId == groupId);
            return _metadataProvider.GetAuthorMetadata(group.Select(x => x.Id).ToList());
        }

        /// <summary>
        /// Maps each channel to the first student or teacher device sending on it. Channels that no
        /// such device sends, such as audio channels, add no author.
        /// </summary>
        private RecordMetadata GetMetadataForChannels(HashSet<int> channel)
        {
            var devices = new List<int>();
            foreach(var ch in channel) {
                var device = GetStudentDevicesPlusTeacher().FirstOrDefault(x => x.Sending == ch);
                if (device != null) {
                    devices.Add(device.Id);
                }
            }

            return _metadataProvider.GetAuthorMetadata(devices);
        }

		/// <summary>
		/// The file name gets the 1-based device number. For example, in ReadingAll, device Id 4
		/// yields the ReadingAll prefix followed by 5. GenerateRecordName throws in modes it does
		/// not handle.
		/// </summary>
		private void RecordStart(Device device) {
            var name = GenerateRecordName() + string.Format("{0}", device.Id + 1);

            var devices = new List<Device> { device };

            Recorder.StartRecording(ChannelsToBeRecorded(devices), name, GetMetadataForDevice(device));
        }

        /// <summary>
        /// Appends "_n" for each group member, with n as Id+1, so a group of Ids 0 and 1 ends in
        /// "_1_2". ChannelsToBeRecorded throws if any member is not sending or the group is empty.
        /// </summary>
        private void RecordGroupStart(int groupId) {
            var name = GenerateRecordName();

            var devices = GetDevicesByGroupId(groupId);
            foreach(var dev in devices) {
                name += string.Format("_{0}", dev.Id + 1);
            }

            Recorder.StartRecording(ChannelsToBeRecorded(devices), name, GetMetadataForGroupId(groupId));
        }

        private void RecordGroupStop(int groupId) {
            var devices = GetDevicesByGroupId(groupId);

            Recorder.StopRecording(ChannelsToBeRecorded(devices));
        }

        /// <summary>
        /// If the teacher is in a call with a student, the click only restores the routing saved
        /// before the call and publishes; recording is not toggled. The same guard opens the other
        /// toggles that use it.
        /// </summary>
        public void RecordGroupToggle(int groupId)
        {
            if (RestoreStateBeforeLinkedToTeacher())
            {
                ReleaseModeChangedEvent();
                return;
            }

            if (IsRecordedGroup(groupId)) {
                RecordGroupStop(groupId);
            }
            else {
                RecordGroupStart(groupId);
            }
            ReleaseModeChangedEvent();
            return;
        }

        /// <summary>
        /// In Lector, checked means the teacher channel is recorded; in Convo, it means any
        /// recording is active. Other modes report false.
        /// </summary>
        public bool IsMasterRecordChecked() {
            switch (DeviceMode) {
                case Mode.Lector:
                    return Recorder.IsChannelRecorded(Device.TeacherChannel);
                case Mode.Convo:
                    return Recorder.ActiveRecords.Count > 0;
            } 

            return false;
        }

        /// <summary>
        /// In Convo, recording is possible only while some student or the teacher is sending.
        /// </summary>
        public bool IsMasterRecordEnabled() {
            switch (DeviceMode) {
                case Mode.Lector:
                    return true;
                case Mode.Convo:
                    return GetStudentDevicesPlusTeacher().Count(x => x.IsSending()) > 0;
            }

            return false;
        }

        private void MasterRecordStop() {
            Recorder.StopRecordingAll();
        }

        /// <summary>
        /// Lector records the teacher channel alone, and Convo records every sending student or
        /// teacher channel in one recording. Other modes start nothing.
        /// </summary>
        private void MasterRecordStart() {
            var channels = new HashSet<int>();

            switch (DeviceMode) {
                case Mode.Lector:
                    channels.Add(Device.TeacherChannel);
                    Recorder.StartRecording(channels, GenerateRecordName(), GetMetadataForChannels(channels));
                    break;
                case Mode.Convo:
                    foreach(var x in GetStudentDevicesPlusTeacher()) {
                        if (x.IsSending()) {
                            channels.Add(x.Sending);
                        }
                    }
                    Recorder.StartRecording(channels, GenerateRecordName(), GetMetadataForChannels(channels));
                    break;
            }

            return;
        }

        /// <summary>
        /// Stopping ends every active recording, not only the master one.
        /// </summary>
        public void ToggleMasterRecord() {
            if (RestoreStateBeforeLinkedToTeacher())
            {
                ReleaseModeChangedEvent();
                return;
            }

            if (IsMasterRecordChecked()) {
                MasterRecordStop();
            }
            else {
                MasterRecordStart();
            }
            ReleaseModeChangedEvent();
            return;
        }

        /// <summary>
        /// Zero-padded hour, minute and second joined by underscores, so 9:05:07 becomes
        /// "09_05_07".
        /// </summary>
        public static string GenerateRecordTime() {
            var now = DateTime.Now;
            return string.Format("{0:D2}_{1:D2}_{2:D2}", now.Hour, now.Minute, now.Second);
        }

        /// <summary>
        /// Throws NotImplementedException for modes other than Groups, Convo, ReadingAll and
        /// Lector, so every record-start path fails in those modes.
        /// </summary>
        public string GenerateRecordName() {
            switch (DeviceMode) {
                case Mode.Groups:
                    return string.Format("Test_conversation_{0}_students", GenerateRecordTime());
                case Mode.Convo:
                    return string.Format("Conversation_mode_{0}", GenerateRecordTime());
                case Mode.ReadingAll:
                    return string.Format("Test_reading_{0}_student_", GenerateRecordTime());
                case Mode.Lector:
                    return string.Format("Teacher_mode_{0}", GenerateRecordTime());
                default:
                    throw new NotImplementedException("Not implemented recording mode");
            }
        }

        /// <summary>
        /// While teacher help is active, every speaker hears the teacher, so this reports no device
        /// as linked so that help is not mistaken for links.
        /// </summary>
        public bool IsLinked(Device d) {
            if (IsTeacherHelpActive()) {
                return false;
            }
            return d.IsLinked(TeacherDevice);
        }

        /// <summary>
        /// True only when the teacher sends on TeacherChannel and d is the one student device
        /// receiving that channel.
        /// </summary>
        public bool IsLinkedOnly(Device d) {
            var studentDevices = GetStudentDevices().Where(x => x.Receiving.Contains(Device.TeacherChannel));

            if (TeacherDevice.Sending == Device.TeacherChannel && studentDevices.Count() == 1
                && studentDevices.First() == d) {
                return true;
            }
            return false;
        }

        public List<Device> GetSpeakerDevices()
        {
            return GetStudentDevices().Where(x => x.IsSending()).ToList();
        }

        /// <summary>
        /// With no sending students, both counts are 0 and the result is true, so
        /// LinkSpeakersToggle then only unlinks.
        /// </summary>
        public bool AreSpeakersLinked() {
            var all = GetStudentDevices().Count(x => x.IsSending());
            var linked = GetStudentDevices().Count(x => x.IsSending() && x.IsLinked(TeacherDevice));

            return all == linked;
        }

        /// <summary>
        /// Like AreSpeakersLinked, but it checks one-way listening to the teacher; it is also true
        /// when nobody is sending.
        /// </summary>
        public bool AreSpeakersListeningTeacher() {
            var all = GetStudentDevices().Count(x => x.IsSending());
            var linked = GetStudentDevices().Count(x => x.IsSending() && x.IsListeningTeacher(TeacherDevice));

            return all == linked;
        }

        /// <summary>
        /// A group with no enabled members reports linked, by the same 0 == 0 count.
        /// </summary>
        public bool IsGroupLinked(int groupId) {
            if (IsTeacherHelpActive())
            {
                return false;
            }
            var all = GetStudentDevices().Count(x => x.GroupId == groupId);
            var linked = GetStudentDevices().Count(x => x.GroupId == groupId && x.IsLinked(TeacherDevice));

            return all == linked;
        }

        /// <summary>
        /// Undoes both Link and Wire for every enabled student, because Unlink removes the
        /// student's channel from the teacher as well as the teacher channel from the student.
        /// </summary>
        void UnlinkAll() {
            foreach (var device in GetStudentDevices()) {
                 Unlink(device);
            }
        }

        void LinkAll() {
            foreach (var device in GetStudentDevices()) {
                Link(device);
            }
        }

        /// <summary>
        /// Two-way link: the teacher sends on TeacherChannel, hears the student and itself, and the
        /// student hears the teacher. Any audio the teacher was listening to is dropped first.
        /// </summary>
        void Link(Device d) {
            ClearTeacherAudioListening();
            TeacherDevice.Sending = Device.TeacherChannel;
            TeacherDevice.AddReceiving(d.Sending);
            TeacherDevice.AddReceiving(TeacherDevice.Sending);

            d.AddReceiving(Device.TeacherChannel);
        }

        /// <summary>
        /// One-way link: the student hears the teacher, but the teacher does not receive the
        /// student.
        /// </summary>
        void ListenToTeacher(Device d)
        {
            ClearTeacherAudioListening();
            TeacherDevice.Sending = Device.TeacherChannel;
            TeacherDevice.AddReceiving(TeacherDevice.Sending);

            d.AddReceiving(Device.TeacherChannel);
        }

        /// <summary>
        /// Removes TeacherChannel from the student and also the teacher's current sending channel,
        /// which differs from TeacherChannel after AudioMixWithTeacher moved the teacher onto an
        /// audio channel.
        /// </summary>
        void Unlink(Device d) {
            d.Receiving.Remove(Device.TeacherChannel);

            d.Receiving.Remove(TeacherDevice.Sending);
            TeacherDevice.Receiving.Remove(d.Sending);

            // Once the teacher hears only itself or nothing, it is cleared so it stops sending.
            // The second check catches the case where the teacher was not sending at all.
            if (TeacherDevice.Receiving.Count == 1 && TeacherDevice.Receiving.Contains(TeacherDevice.Sending))
            {
                TeacherDevice.Clear();
            }

            if (TeacherDevice.Receiving.Count == 0)
            {
                TeacherDevice.Clear();
            }
        }

        /// <summary>
        /// GetClassDevices includes the teacher, so a sending teacher also passes through Link.
        /// </summary>
        public void LinkSpeakers()
        {
            foreach (var device in GetClassDevices().Where(x => x.IsSending()))
            {
                Link(device);
            }
        }

        void LinkGroup(int groupId) {
            foreach (var device in GetDevicesByGroupId(groupId)) {
                Link(device);
            }
        }

        public bool IsWired(Device d) {
            return d.IsWired(TeacherDevice);
        }

        /// <summary>
        /// True only when the teacher is silent and receives exactly one channel, and that channel
        /// is d's.
        /// </summary>
        public bool IsWiredOnly(Device d) {
            if (TeacherDevice.IsSending()) {
                return false;
            }
            if (!TeacherDevice.Receiving.Contains(d.Sending)) {
                return false;
            }
            if (!(TeacherDevice.Receiving.Count == 1)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A sending teacher means a link, not a wire, so the answer is false. With no speakers,
        /// the result is true.
        /// </summary>
        public bool AreSpeakersWired() {
            if (TeacherDevice.IsSending()) {
                return false;
            }
            var all = GetStudentDevices().Count(x => x.IsSending());
            var wired = GetStudentDevices().Count(x => x.IsSending() && x.IsWired(TeacherDevice));

            if (all == wired) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same rule as AreSpeakersWired, applied to one group's enabled members.
        /// </summary>
        public bool IsGroupWired(int groupId) {
            if (TeacherDevice.IsSending()) {
                return false;
            }

            var all = GetStudentDevices().Count(x => x.GroupId == groupId);
            var wired = GetStudentDevices().Count(x => x.GroupId == groupId && x.IsWired(TeacherDevice));

            if (all == wired) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// One-way: the teacher hears the device, but the teacher does not send and the device does
        /// not hear the teacher.
        /// </summary>
        public void Wire(Device d) {
            ClearTeacherAudioListening();
            TeacherDevice.AddReceiving(d.Sending);
        }

        /// <summary>
        /// Leaves the teacher's sending channel and the device's receiving untouched.
        /// </summary>
        public void Unwire(Device d) {
            TeacherDevice.Receiving.Remove(d.Sending);
        }

        /// <summary>
        /// GetClassDevices includes the teacher, so a sending teacher gets its own channel added to
        /// its receiving set.
        /// </summary>
        void WireSpeakers() {
            foreach (var device in GetClassDevices().Where(x => x.IsSending())) {
                Wire(device);
            }
        }

        public void WireGroup(int groupId) {
            foreach (var device in GetDevicesByGroupId(groupId)) {
                Wire(device);
            }
        }

        public bool IsNonStandardGroup(Device d) {
            // Standardna grupa to taka która ma GroupSize takie samo jak static groupSize
            // Groupsize zerowany jest kiedy użytkownik włącza tryb manual-, reading, itd.

            if (GroupSize == 0)
            {
                // Example: outside Groups mode, a lone enabled device in its group is
                // non-standard.
                return GetDevicesByGroupId(d.GroupId).Count < 2;
            }

            if (DeviceMode == Mode.Groups)
            {
                // Example: 10 students in groups of 4 are split 4, 3, 3 by CreateGroupHelper, so
                // members of the two groups of three are reported non-standard.
                if (GetDevicesByGroupId(d.GroupId).Count != GroupSize)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Looks only at enabled student devices. For a device with no sending channel, it checks
        /// for -1.
        /// </summary>
        public bool IsAnyStudentReceiving(Device device)
        {
            foreach (var student in GetStudentDevices()) {
                if (student.Receiving.Contains(device.Sending))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when any enabled student has a sending channel.
        /// </summary>
        public bool IsAnyStudentSending() {
            var sendingDevices = GetStudentDevices().Where(x => x.Sending != -1).ToList();
            return !(sendingDevices.Count == 0);
        }

        /// <summary>
        /// The given device must be sending, and every other audio device, including disabled ones,
        /// must be silent.
        /// </summary>
        public bool IsOnlyAudioDeviceSending(Device audioDevice)
        {
            if (!audioDevice.IsSending()) {
                return false;
            }
            return GetAudioDevices().All(d => !d.IsSending() || d == audioDevice);
        }

        /// <summary>
        /// True when no enabled student outside the list hears the channel; the list itself may
        /// hold non-students.
        /// </summary>
        public bool AreOnlyStudentsReceiving(List<Device> deviceCollection, int channel) {
            return GetStudentDevices().All(d => !d.Receiving.Contains(channel) || deviceCollection.Contains(d));
        }

        /// <summary>
        /// An empty list yields true.
        /// </summary>
        public bool AreAllReceiving(List<Device> deviceCollection, int channel) {
            return deviceCollection.All(d => d.Receiving.Contains(channel));
        }

        private int CountReceivingDevices(List<Device> deviceCollection, int channel) {
            return deviceCollection.Count(d => d.Receiving.Contains(channel));
        }

        public bool IsAnyReceiving(List<Device> deviceCollection, int channel) {
            return deviceCollection.Any(d => d.Receiving.Contains(channel));
        }

        public int GetSendingStudentNumber() {
            return GetStudentDevices().Count(x => x.IsSending());
        }

        /// <summary>
        /// Pairs mode: Groups with GroupSize 2. Only in this mode are the audio routes split
        /// between first members and the other members of each pair.
        /// </summary>
        public bool IsGroup2Mode() {
            if (DeviceMode != Mode.Groups) {
                return false;
            }
            if (GroupSize != 2) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ReleaseModeChangedEvent skips the driver for modes whose enum value is 100 or more.
        /// </summary>
        public bool IsInManualMode() {
            return (int) DeviceMode >= 100;
        }

		private int GetFirstFreeChannel() {
			return GetFirstFreeChannel(GetStudentDevices());
		}

        /// <summary>
        /// Takes the first entry of Device.GetAudioChannels that no device, teacher and audio
        /// devices included, is sending on. Returns -1 when all are taken.
        /// </summary>
        private int GetFirstFreeAudioChannel()
        {
            var usedAudioChannels = new HashSet<int>();

            foreach(var x in DeviceCollection) {
                if (Device.IsAudioChannel(x.Sending)) {
                    usedAudioChannels.Add(x.Sending);
                }
            }

            foreach(var x in Device.GetAudioChannels()) {
                if (!usedAudioChannels.Contains(x)) {
                    return x;
                }
            }

            return -1;
        }

        /// <summary>
        /// Collects the sending channel of every device in DeviceCollection and returns the lowest
        /// channel below TeacherChannel not among them, or -1 if none is free. Example: senders on
        /// 0, 1 and 3 give 2.
        /// </summary>
        private int GetFirstFreeChannel(List<Device> deviceCollection) {
            var freeChannels = new HashSet<int>();

            foreach (var device in DeviceCollection) {
                freeChannels.Add(device.Sending);
            }

            var retValue = -1;
            for (var i = 0; i < Device.TeacherChannel; i++) {
                if (!freeChannels.Contains(i)) {
                    retValue = i;
                    break; }
            }

            return retValue;
        }

        /// <summary>
        /// Returns null for an unknown Id.
        /// </summary>
        public Device GetDeviceById(int deviceId) {
            return DeviceCollection.FirstOrDefault(x => x.Id == deviceId);
        }

        /// <summary>
        /// Matches any enabled device, not only students. Members stay in DeviceCollection order,
        /// which GetFirstGroupMembers relies on to pick each group's first member.
        /// </summary>
        public List<Device> GetDevicesByGroupId(int groupId) {
            return DeviceCollection.Where(x => x.GroupId == groupId && x.Enabled).ToList();
        }

        /// <summary>
        /// Ids below the teacher's, enabled only.
        /// </summary>
        public List<Device> GetStudentDevices() {
            return DeviceCollection.Where(x => x.Id < Device.TeacherDeviceId && x.Enabled).ToList();
        }

        public List<Device> GetStudentDevicesPlusTeacher() {
            return DeviceCollection.Where(x => x.Id <= Device.TeacherDeviceId && x.Enabled).ToList();
        }

        /// <summary>
        /// Same filter as GetStudentDevicesPlusTeacher: enabled students plus the teacher.
        /// </summary>
        public List<Device> GetClassDevices() {
            return DeviceCollection.Where(x => x.Id <= Device.TeacherDeviceId && x.Enabled).ToList();
        }

        /// <summary>
        /// Every Id above the teacher's, disabled devices included.
        /// </summary>
        public List<Device> GetAudioDevices() {
            return DeviceCollection.Where(x => x.Id > Device.TeacherDeviceId).ToList();
        }

        void ClearDevices(List<Device> deviceCollection) {
            foreach (var device in deviceCollection) {
                device.Clear();
            }
		}

        void ClearAudioDevices()
        {
            foreach(var device in GetAudioDevices()) {
                device.Clear();
            }
        }

        /// <summary>
        /// Resets each enabled student through Device.ClearStudentSendingAndReceiving.
        /// </summary>
        void ClearStudentSendingAndReceiving()
        {
            foreach(var device in GetStudentDevices()) {
                device.ClearStudentSendingAndReceiving();
            }
        }

        /// <summary>
        /// For each device in the list, first removes its sending channel from every device's
        /// receiving set, then clears it, so nobody keeps listening to a channel that is freed.
        /// </summary>
        void ClearAudioDevices(List<Device> deviceCollection) {
            foreach(var device in deviceCollection) {
                ClearReceiving(device.Sending, deviceCollection);
                device.Clear();
            }
        }

        /// <summary>
        /// Ends every active recording; Clear, ToggleLector and RestoreTransporter all stop
        /// recording this way.
        /// </summary>
        void ClearRecorders() {
            Recorder.StopRecordingAll();
        }

        /// <summary>
        /// Clearing routing always stops every recording too, even when the list holds only part of
        /// the devices.
        /// </summary>
        void Clear(List<Device> deviceCollection) {
            ClearDevices(deviceCollection);
            ClearRecorders();
        }

        public void Clear()
        {
            Clear(DeviceCollection);
        }

        /// <summary>
        /// Checks for a pending teacher call first; if one exists, it is restored and published,
        /// and the reset does not run.
        /// </summary>
        public void ModeDefault()
        {
            if (RestoreStateBeforeLinkedToTeacher())
            {
                ReleaseModeChangedEvent();
                return;
            }

            ModeDefault(true);
        }

        /// <summary>
        /// Restores any teacher-call snapshot before clearing, so the cleared devices are the live
        /// ones. The stored snapshots are dropped afterwards, so lector, audio and call states
        /// cannot be restored over the reset. The join flags go through their backing fields and
        /// skip ChangeTeacherJoining.
        /// </summary>
        public void ModeDefault(bool releaseEvent) {
            RestoreStateBeforeLinkedToTeacher();
            Clear();
            _storage.Clear();

            _joinTeacherWithAudio1 = false;
            _joinTeacherWithAudio2 = false;

            if (releaseEvent) {
                ReleaseModeChangedEvent(Mode.Default);
            }
        }

        /// <summary>
        /// Walks the whole DeviceCollection and removes the channel from every device that receives
        /// it.
        /// </summary>
        protected void ClearReceiving(int channel, List<Device> deviceCollection) {
            foreach (var device in DeviceCollection) {
                if (device.Receiving.Contains(channel)) {
                    device.Receiving.Remove(channel);
                }
            }
        }
        /// <summary>
        /// Adds the channel to each device in the given list.
        /// </summary>
        protected void AddReceiving(int channel, List<Device> deviceCollection) {
            foreach (var device in deviceCollection) {
                device.AddReceiving(channel);
            }
        }

        /// <summary>
        /// Refused while any routing exists (IsAnyDeviceNotDefault). Otherwise, listeners of the
        /// device's channel are cut before it is disabled.
        /// </summary>
        public void DisableDevice(Device d) {
            if (IsAnyDeviceNotDefault()) {
                return;
            }

            if (!d.Enabled) {
                if (Log.IsDebugEnabled) {
                    Log.Debug("Device is already disabled.");
                }
                return;
            }

            ClearReceiving(d.Sending, DeviceCollection);
            d.Enabled = false;
        }

        /// <summary>
        /// Looks the device up by Id and passes it to the public overload.
        /// </summary>
        private void EnableDevice(int deviceId)
        {
            Device d = DeviceCollection.FirstOrDefault(x => x.Id == deviceId);
            EnableDevice(d);
        }

        /// <summary>
        /// Refused while any routing exists, like DisableDevice. DisableToggle still publishes
        /// after a refusal.
        /// </summary>
        public void EnableDevice(Device d) {
            if (IsAnyDeviceNotDefault()) {
                return;
            }

            if (d.Enabled) {
                if (Log.IsDebugEnabled) Log.Debug(string.Format("Device {0} is already enabled.", d.Id));
                return;
            }

            d.Enabled = true;
        }

        /// <summary>
        /// Rebinds the caller's variable to a new sorted list; the list it pointed to before is not
        /// reordered.
        /// </summary>
        protected void SortDevicesById(ref List<Device> deviceCollection) {
            var sorted = deviceCollection.OrderBy(x=>x.Id).ToList();
            deviceCollection = sorted;
        }

        /// <summary>
        /// Empties the passed list while building a shuffled one, then rebinds the caller's
        /// variable to it. A new Random is created on each call.
        /// </summary>
        protected void ShuffleDevices(ref List<Device> deviceCollection) {
            var returnValue = new List<Device>();
            var rand = new Random();

            while (deviceCollection.Count > 0)
            {
                var index = rand.Next(0, deviceCollection.Count);
                returnValue.Add(deviceCollection[index]);
                deviceCollection.RemoveAt(index);
            }

            deviceCollection = returnValue;
        }

        /// <summary>
        /// Unknown Ids count as disabled.
        /// </summary>
        public bool IsEnabled(int deviceId) {
            var d = DeviceCollection.FirstOrDefault(x => x.Id == deviceId);
            return (d != null && d.Enabled);
        }

        /// <summary>
        /// Audio devices are recognised by having an Id above the teacher's; any other device
        /// throws TransportException.
        /// </summary>
        static void AssertAudioDevice(Device device) {
            if (device.Id <= Device.TeacherDeviceId) {
                throw new TransportException("Invalid device ID.");
            }
        }

        /// <summary>
        /// True when the audio device is sending, the teacher receives its channel and the teacher
        /// is silent. A sending teacher means a mix from AudioMixWithTeacher rather than plain
        /// listening.
        /// </summary>
        public bool IsTeacherListening(Device audioDevice) {
            AssertAudioDevice(audioDevice);
            return TeacherDevice.Receiving.Contains(audioDevice.Sending) && audioDevice.IsSending() && !TeacherDevice.IsSending();
        }

        /// <summary>
        /// For each audio device the teacher hears, the channel is dropped from the teacher. The
        /// audio device is cleared only if no student still hears it, so student playback keeps
        /// running.
        /// </summary>
        void ClearTeacherAudioListening() {
            if (!TeacherDevice.Receiving.Any()) {
                return;
            }

            foreach (var dev in GetAudioDevices()) {
                if (!TeacherDevice.Receiving.Contains(dev.Sending)) { continue; }
                TeacherDevice.DelReceiving(dev.Sending);
                if (IsAnyStudentReceiving(dev))
                {
                    continue;
                }
                dev.Clear();
            }
        }

        /// <summary>
        /// Removes the device's channel from every enabled student and from the teacher, then
        /// clears the device. Audio devices are not among the receivers it searches.
        /// </summary>
        void UnlinkAndResetDevice(Device device)
        {
            if (device.IsSending())
            {
                var receivingDevices = GetDevicesThatReceiveChannel(device.Sending);

                foreach (var x in receivingDevices) {
                    x.DelReceiving(device.Sending);
                }
            }
            device.ClearSendingAndReceiving();
        }

        List<Device> GetDevicesThatReceiveChannel(int channel)
        {
            var all = GetStudentDevicesPlusTeacher();
            return all.Where(x => x.Receiving.Contains(channel)).ToList();
        }

        /// <summary>
        /// The teacher and anything students heard from it are cleared first. If a student is
        /// sending, the audio device takes TeacherChannel so it cannot collide with student
        /// channels. Otherwise it keeps its channel, or takes a free audio channel and throws if
        /// none is left.
        /// </summary>
        void SetTeacherListening(Device audioDevice) {
            AssertAudioDevice(audioDevice);
            TeacherDevice.Receiving.Clear();

            if (TeacherDevice.Sending > -1)
            {
                foreach (var x in GetStudentDevices()) {
                    x.Receiving.Remove(TeacherDevice.Sending);
                }
            }

            TeacherDevice.Clear();
            if (IsAnyStudentSending()) {
                audioDevice.Sending = Device.TeacherChannel;
                TeacherDevice.AddReceiving(Device.TeacherChannel);  
            } else {
                if (audioDevice.Sending != -1) {
                    TeacherDevice.AddReceiving(audioDevice.Sending);  
                } else {
                    var firstFreeAudioChannel = GetFirstFreeAudioChannel();
                    if (firstFreeAudioChannel == -1) {
                        throw new TransportException("there is no free audio channel");
                    }
                    
                    audioDevice.Sending = firstFreeAudioChannel;
                    TeacherDevice.AddReceiving(firstFreeAudioChannel);
                }
            }
        }

        /// <summary>
        /// If the audio device is silent or some listed device does not hear it, the audio is
        /// (re)applied. The first application saves the current routing under StateAudio1, stops
        /// recording and clears the teacher.
        /// </summary>
        void ToggleAudio(Device audioDevice, List<Device> deviceCollection) {
            if (!audioDevice.IsSending() || !AreAllReceiving(deviceCollection, audioDevice.Sending)) {
                //mode1 or mode2 are {deviceCollection} any of them may be in group mode

                if (!_storage.ContainsKey(StateAudio1)) {
                    SaveTransporter(StateAudio1);
                    ClearRecorders();
                    TeacherDevice.Clear();
                }

                SetAudio(audioDevice, deviceCollection);
                return;
            }

            if (audioDevice.IsSending()) {
                UnsetAudio(audioDevice, deviceCollection);
                var sendingAudioDevices = GetAudioDevices().Where(x => x.IsSending()).ToList();
                // After removing the audio from the list, the pre-audio routing is restored under
                // two conditions: no audio device is sending any more, or only one is and no
                // student hears it. Example: in pairs mode, turning off the second audio while the
                // first still plays to the first members keeps the current routing.
                if (sendingAudioDevices.Count == 0 || (sendingAudioDevices.Count == 1 && !IsAnyStudentReceiving(sendingAudioDevices[0]))) {
                    ClearTeacherAudioListening();
                    RestoreTransporter(StateAudio1);
                }
            }
        }

        public void ToggleAudio1(Device audioDevice)
        {
            if (RestoreStateBeforeLinkedToTeacher())
            {
                ReleaseModeChangedEvent();
                return;
            }

            // In pairs mode, audio 1 goes to the first member of each pair; otherwise it goes to
            // every enabled student.
            var devices = IsGroup2Mode() ? GetFirstGroupMembers() : GetStudentDevices();
            // Turning the join off first makes ChangeTeacherJoining unlink the students and clear
            // the teacher if the join was on; otherwise nothing changes.
            JoinTeacherWithAudio1 = false;

            ToggleAudio(audioDevice, devices);
            ReleaseModeChangedEvent();
        }

        public void ToggleAudio2(Device audioDevice)
        {
            if (RestoreStateBeforeLinkedToTeacher())
            {
                ReleaseModeChangedEvent();
                return;
            }

            // Outside pairs mode, the call does nothing and publishes nothing.
            if (!IsGroup2Mode()) {
                return;
            }

            var devices = GetOtherGroupMembers();
            JoinTeacherWithAudio2 = false;

            ToggleAudio(audioDevice, devices);
            ReleaseModeChangedEvent();
        }

        /// <summary>
        /// The teacher sends on a free audio channel and hears both that audio and itself, and
        /// every student who hears the audio also gets the teacher's channel. Throws if the audio
        /// device is silent.
        /// </summary>
        void AudioMixWithTeacher(Device d) {
            if (RestoreStateBeforeLinkedToTeacher())
            {
                ReleaseModeChangedEvent();
                return;
            }

            if (!d.IsSending()) {
                throw new TransportException("audio device is not sending");
            }

            TeacherDevice.Receiving.Clear();

            // The teacher's old sending channel is still set at this point, so an audio channel it
            // already used counts as taken.
            TeacherDevice.Sending = GetFirstFreeAudioChannel();
            TeacherDevice.Receiving.Add(d.Sending);
            TeacherDevice.Receiving.Add(TeacherDevice.Sending);

            foreach (var x in GetStudentDevices()) {
                if (x.Receiving.Contains(d.Sending)) {
                    x.Receiving.Add(TeacherDevice.Sending);
                }
            }
        }

        /// <summary>
        /// Flipping the public property runs ChangeTeacherJoining, which may throw if no single
        /// audio-1 source exists.
        /// </summary>
        public void ToggleJoinTeacherWithAudio1()
        {
            if (RestoreStateBeforeLinkedToTeacher())
            {
                ReleaseModeChangedEvent();
                return;
            }

            JoinTeacherWithAudio1 = !JoinTeacherWithAudio1;
            ReleaseModeChangedEvent();
        }

        public void ToggleJoinTeacherWithAudio2()
        {
            if (RestoreStateBeforeLinkedToTeacher())
            {
                ReleaseModeChangedEvent();
                return;
            }

            JoinTeacherWithAudio2 = !JoinTeacherWithAudio2;
            ReleaseModeChangedEvent();
        }

        /// <summary>
        /// Setting the current value again does nothing. A pending teacher call is restored and
        /// published instead of the change, and the setter itself does not publish on the normal
        /// path.
        /// </summary>
        public bool JoinTeacherWithAudio1
        {
            get { return _joinTeacherWithAudio1; }
            set
            {
                if (_joinTeacherWithAudio1 == value) {
                    return;
                }

                if (RestoreStateBeforeLinkedToTeacher())
                {
                    ReleaseModeChangedEvent();
                    return;
                }
                
                _joinTeacherWithAudio1 = ChangeTeacherJoining(false, value);
            }
        }

        /// <summary>
        /// Same as JoinTeacherWithAudio1, for audio 2 heard by the other pair members.
        /// </summary>
        public bool JoinTeacherWithAudio2
        {
            get { return _joinTeacherWithAudio2; }
            set
            {
                if (_joinTeacherWithAudio2 == value) {
                    return;
                }

                if (RestoreStateBeforeLinkedToTeacher())
                {
                    ReleaseModeChangedEvent();
                    return;
                }
                
                _joinTeacherWithAudio2 = ChangeTeacherJoining(true, value);
            }
        }

        /// <summary>
        /// Two sending audio devices count as both groups listening; with one, every enabled
        /// student must hear it. Zero or more than two gives false.
        /// </summary>
        bool AreBothGroupsListeningAudio()
        {
            var devices = GetAudioDevices().Where(x => x.IsSending()).ToList();

            if (devices.Count == 2)
            {
                return true;
            }

            if (devices.Count == 1)
            {
                return AreAllReceiving(GetStudentDevices(), devices.First().Sending);
            }

            return false;
        }

        /// <summary>
        /// Exactly one audio device must qualify as audio 1. In pairs mode, both groups must also
        /// be listening to audio.
        /// </summary>
        public bool IsJoinTeacherWithAudio1Enabled()
        {
            if (GetAudioDevices().Where(IsAudio1Sending).ToList().Count == 1)
            {
                if (IsGroup2Mode())
                {
                    return AreBothGroupsListeningAudio();
                }
                return true;
            }
            return false;
        }

        public bool IsJoinTeacherWithAudio2Enabled()
        {
            if (GetAudioDevices().Where(IsAudio2Sending).ToList().Count == 1)
            {
                if (IsGroup2Mode())
                {
                    return AreBothGroupsListeningAudio();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Turning off unlinks the students and clears the teacher. Turning on also clears the
        /// teacher's audio listening and switches the other join flag off through its backing
        /// field. It then mixes the teacher into the single audio device heard by that side, and
        /// throws unless exactly one qualifies.
        /// </summary>
        private bool ChangeTeacherJoining(bool audio2, bool value) {
            if (!value) {
                UnlinkAll();
                TeacherDevice.Clear();
                return false;
            }

            UnlinkAll();
            ClearTeacherAudioListening();

            List<Device> candidates;
            if (audio2) {
                _joinTeacherWithAudio1 = false;
                candidates = GetAudioDevices().Where(IsAudio2Sending).ToList();
            } else {
                _joinTeacherWithAudio2 = false;
                candidates = GetAudioDevices().Where(IsAudio1Sending).ToList();
            }
            if (candidates.Count != 1) {
                throw new TransportException(string.Format("Wrong count of audio devices: {0}, expected 1", candidates.Count));
            }

            AudioMixWithTeacher(candidates[0]);
            return true;
        }

        /// <summary>
        /// Toggling off only drops the teacher's audio listening. Toggling on also ends both join
        /// modes first, so the teacher is not left mixed into an audio channel while listening to
        /// another.
        /// </summary>
        public void ToggleTeacherAudioListening(Device audioDevice)
        {
            if (RestoreStateBeforeLinkedToTeacher())
            {
                ReleaseModeChangedEvent();
                return;
            }

            if (IsTeacherListening(audioDevice))
            {
                ClearTeacherAudioListening();
            } else {
                JoinTeacherWithAudio1 = false;
                JoinTeacherWithAudio2 = false;
                ClearTeacherAudioListening();

                SetTeacherListening(audioDevice);
            }

            ReleaseModeChangedEvent();
        }

        /// <summary>
        /// Swaps the live routing with the one stored: the live one is saved under the other key
        /// and the stored one restored, which also removes its key. Afterwards exactly one key
        /// remains, so repeated calls alternate. With neither key stored, it throws.
        /// </summary>
        public void ToggleAudioSwitch() {
            if (RestoreStateBeforeLinkedToTeacher())
            {
                ReleaseModeChangedEvent();
                return;
            }

            if (_storage.ContainsKey(StateAudio1)) {
                SaveTransporter(StateAudio2);
                RestoreTransporter(StateAudio1);
            }
            else
            if (_storage.ContainsKey(StateAudio2)) {
                SaveTransporter(StateAudio1);
                RestoreTransporter(StateAudio2);
            } else {
                throw new BackendException("unsupported state");
            }

            ReleaseModeChangedEvent();
        }

        /// <summary>
        /// Reports false only when StateAudio2 alone is stored; otherwise true.
        /// </summary>
        public bool GetAudioSwitchMode() {
            // true - mode sound 1
            // false - mode sound 2
            if (!_storage.ContainsKey(StateAudio1) && _storage.ContainsKey(StateAudio2)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Enabled only outside Lector, while exactly one of the two audio snapshots is stored.
        /// </summary>
        public bool IsAudioSwitchEnabled() {
            if (DeviceMode == Mode.Lector) return false;

            var containsAudio1 = _storage.ContainsKey(StateAudio1);
            var containsAudio2 = _storage.ContainsKey(StateAudio2);

            return (containsAudio1 || containsAudio2) && !(containsAudio1 && containsAudio2);
        }

        /// <summary>
        /// Only in Groups mode. An active help session can always be turned off.
        /// </summary>
        public bool IsTeacherHelpEnabled() {
            if (DeviceMode != Mode.Groups) {
                return false;
            }

            if (IsTeacherHelpActive())
            {
                return true;
            }

            // Can be activated when nobody listens any AUDIO channel from students
            return !IsAnyStudentListeningAudio();
        }

        /// <summary>
        /// Active in Groups mode when more than one student is sending and every sending student
        /// hears the teacher.
        /// </summary>
        public bool IsTeacherHelpActive() {
            if (DeviceMode != Mode.Groups) {
                return false;
            }
            return AreSpeakersListeningTeacher() && GetSpeakerDevices().Count > 1;
        }

        /// <summary>
        /// Does not check for a pending teacher call. Turning on resets the teacher and gives each
        /// speaker a one-way feed from it; turning off unlinks all students.
        /// </summary>
        public void ToggleTeacherHelp() {
            if (!IsTeacherHelpEnabled()) {
                return;
            }

            if (IsTeacherHelpActive()) {
                UnlinkAll();
            }
            else {
                ClearTeacherAudioListening();
                UnlinkAndResetDevice(TeacherDevice);
                foreach (var x in GetSpeakerDevices()) {
                    ListenToTeacher(x);
                }
            }

            ReleaseModeChangedEvent();
        }

        /// <summary>
        /// Publishes even when DisableDevice or EnableDevice refused because routing exists.
        /// </summary>
        public void DisableToggle(int deviceId) {
            if (IsEnabled(deviceId)) {
                DisableDevice(GetDeviceById(deviceId));
            } else {
                EnableDevice(deviceId);
            }
            ReleaseModeChangedEvent();
        }

        /// <summary>
        /// Linking one device first unlinks all students, so it replaces any earlier link or wire.
        /// Clicking the only linked device removes the link.
        /// </summary>
        public void LinkToggle(Device d) {
            if (IsLinkedOnly(d)) {
                UnlinkAll();
            } else {
                UnlinkAll();
                Link(d);
            }
            ReleaseModeChangedEvent();
        }

        /// <summary>
        /// Same replace-or-remove rule as LinkToggle, applied to every sending device.
        /// </summary>
        public void LinkSpeakersToggle() {
            if (AreSpeakersLinked()) {
                UnlinkAll();
            } else {
                UnlinkAll();
                LinkSpeakers();
            }
            ReleaseModeChangedEvent();
        }

        public void LinkGroupToggle(int groupId) {
            if (IsGroupLinked(groupId)) {
                UnlinkAll();
            } else {
                UnlinkAll();
                LinkGroup(groupId);
            }
            ReleaseModeChangedEvent();
        }

        /// <summary>
        /// Like LinkToggle, but for one-way wiring; a wire to d alone is removed, and anything else
        /// is replaced by it.
        /// </summary>
        public void WireToggle(Device d) {
            if (IsWiredOnly(d)) {
                UnlinkAll();
            } else {
                UnlinkAll();
                Wire(d);
            }
            ReleaseModeChangedEvent();
        }

        public void WireSpeakersToggle() {
            if (AreSpeakersWired()) {
                UnlinkAll();
            } else {
                UnlinkAll();
                WireSpeakers();
            }
            ReleaseModeChangedEvent();
        }

        public void WireGroupToggle(int groupId) {
            if (IsGroupWired(groupId)) {
                UnlinkAll();
            } else {
                UnlinkAll();
                WireGroup(groupId);
            }
            ReleaseModeChangedEvent();
        }

        /// <summary>
        /// A speaking device loses its voice. A silent one gains a voice only while fewer than
        /// three students are sending, which caps speakers at three. Always publishes Convo.
        /// </summary>
        public void VoiceToggle(Device d) {
            if (d.IsSending()) {
                TakeVoice(d);
            } else {
                if (GetSendingStudentNumber() < 3) {
                    GiveVoice(d);
                }
            }
            ReleaseModeChangedEvent(Mode.Convo);
        }

        /// <summary>
        /// A device the teacher already hears moves to a two-way reading link. Otherwise, reading
        /// mode starts with d as the reader.
        /// </summary>
        public void ReaderToggle(Device d) {
            if (d.IsWired(TeacherDevice)) {
                ModeReadingConvo(d);
            } else {
                ModeReading(d);
            }
        }

        /// <summary>
        /// Cycles one device: not wired becomes wired, wired becomes linked, and linked becomes
        /// unlinked. The first step goes through WireToggle, which unlinks every other student and
        /// publishes once before this method publishes again. Disabled devices are ignored.
        /// </summary>
        public void ReadingAllFunctionToggle(Device d) {
            if (!d.Enabled) {
                return;
            }

            if (d.IsLinked(TeacherDevice)) {
                Unlink(d);
                
            } else if (d.IsWired(TeacherDevice)) {
                Link(d);
            } else {
                WireToggle(d);
            }

            ReleaseModeChangedEvent();
        }

        /// <summary>
        /// The return value is ignored, so after a pending call is restored, the lector toggle
        /// still runs.
        /// </summary>
        public void ToggleLector() {
            RestoreStateBeforeLinkedToTeacher();

            if (!_storage.ContainsKey(StateLector)) {
                // The snapshot is saved before DeviceMode becomes Lector; publishing Lector keeps
                // it, while publishing any other mode removes it.
                SaveTransporter(StateLector);
                Clear();
                LinkAll();
                DeviceMode = Mode.Lector;
            } else {
                // Restoring brings back the earlier mode. GroupsManual falls back to Default, and
                // ReadingAllTest falls back to ReadingAll because its recordings are stopped here.
                RestoreTransporter(StateLector);
                if (DeviceMode == Mode.GroupsManual) {
                    ModeDefault();
                }
                if (DeviceMode == Mode.ReadingAllTest) {
                    DeviceMode = Mode.ReadingAll;
                }
                ClearRecorders();
            }

            ReleaseModeChangedEvent();
        }

        /// <summary>
        /// Returns the MD5 of the routing grid alone, so two equal routings hash alike whatever the
        /// volumes or recordings. Each row shows Id and group, then S, R or SR per channel.
        /// Example: a device sending on channel 3 and receiving it shows SR in column 3.
        /// </summary>
        public string Dump() {
            string dumpStr = string.Empty;

            string colHeader = "ID|Gr|";
            for (var i = 0; i < Device.ChannelCount; i++) {
                colHeader += string.Format("{0,2}|", i.ToString());
            }
            dumpStr += colHeader + "\r\n\r\n";
            foreach (var device in DeviceCollection) {
                if (!device.Enabled) {
                    continue;
                }
                colHeader = string.Format("{0,2}|{1,2}|", device.Id, device.GroupId);

                for (var i = 0; i < Device.ChannelCount; i++) {
                    var sign = "";
                    if (i == device.Sending) {
                        sign += "S";
                    }
                    if (device.Receiving.Contains(i)) {
                        sign += "R";
                    }
                    colHeader += string.Format("{0,2}|", sign);
                }
                dumpStr += colHeader + "\r\n";
            }
            dumpStr += "Rec. |";
            for (var i = 0; i < Device.ChannelCount; i++) {
                dumpStr += "  |";
            }
            dumpStr += "\r\n\r\n";

            var hash = Helper.GetMd5Hash(dumpStr);
            var masterVolume = string.Format("Master volume {0}, mute {1}\r\n\r\n", _volume, Mute);

            masterVolume += "Device \t\tPhoneVolumeOffset \tInputVolume \tMixer\r\n";
            // Walks Ids 0 to MaxDevices inclusive; an Id held by no device, or by more than one,
            // gets an empty volume column.
            for (int i = 0; i <= Device.MaxDevices; i++)
            {
                string volume = string.Empty;
                var devicesWithId = DeviceCollection.Where(x => x.Id == i).ToList();
                if (devicesWithId.Count == 1) {
                    var device = devicesWithId[0];

                    string mixerSettings;
                    if (device.MixerLineIn && device.MixerMicrophone) {
                        mixerSettings = "Mic + Line";
                    } else if (device.MixerLineIn) {
                        mixerSettings = "Line in";
                    } else if (device.MixerMicrophone) {
                        mixerSettings = "Mic";
                    }
                    else
                    {
                        mixerSettings = "---";
                    }

                    volume = string.Format("{0}\t\t\t{1}\t\t\t{2}", device.PhoneVolumeOffset.ToString(), device.InputVolume, mixerSettings);

                    if (device.LocalFeedbackEnabled)
                    {
                        volume += "\t\t Feedback";
                    }
                }
                masterVolume += string.Format("{0}\t\t\t{1}\r\n", i, volume);
            }

            var records = BackendDriver.Recorder.Records;

            var recData = string.Format("\r\nRecording, all {0}, started {1}, finished {2}\r\n", records.Count, records.Count(x=>x.Status == RecordItemStatus.UserStarted), records.Count(x=>x.Status == RecordItemStatus.Finished));

            foreach (var record in records.OrderBy(x => x.Status)) {
                recData += string.Format("{0} \t status:{1} \t start:{2} \t stop:{3}\r\n",
                    Path.GetFileNameWithoutExtension(record.FilePath),
                    record.Status,
                    record.StartPosition,
                    record.StopPosition
                    );
            }

            var busInterpreterPosition = BackendDriver.GetBusInterpreterPosition();
            var busReaderPosition = BackendDriver.GetBusReaderPosition();
            var usage = BackendDriver.GetPercentageBufferUsage();
            recData += string.Format("log: {0}/{1} = {2}%", busInterpreterPosition, busReaderPosition, usage);

            recData += string.Format("\r\nTeacher mirroring: {0}", GetTeacherMirroring());

            // A new StreamWriter on a path overwrites the file, so the log holds only the latest
            // state.
            using (var streamWriter = new StreamWriter(Path.Combine(PathManager.Instance.GetAppDataPath(), LogFile))) {
                streamWriter.Write(dumpStr);
                streamWriter.WriteLine("MD5: {0}\r\n", hash);
                streamWriter.Write(masterVolume);
                streamWriter.Write(recData);
            }

            return hash;
        }

        /// <summary>
        /// The listed devices stop sending and nobody keeps their channels. The audio device then
        /// sends on a channel equal to its own Id, and every listed device receives it. Throws for
        /// non-audio devices.
        /// </summary>
        protected void StartAudio(Device d, string audioSource, List<Device> deviceCollection) {
            if (!d.IsAudioDevice()) {
                throw new TransportException(string.Format("Device {0} is not an audio device.", d.Id));
            }
            ClearAudioDevices(deviceCollection);
            d.Clear();

            d.Sending = d.Id;
            d.AudioSource = audioSource;

            foreach (var device in deviceCollection) {
                device.Receiving.Add(d.Id);
            }
        }

        /// <summary>
        /// Removes the audio channel from every device and clears the audio device; throws for
        /// non-audio devices.
        /// </summary>
        public void ClearAudio(Device d, List<Device> deviceCollection) {
            if (!d.IsAudioDevice()) {
                throw new TransportException(string.Format("Device {0} is not an audio device.", d.Id));
            }
            ClearReceiving(d.Sending, deviceCollection);
            d.Clear();
        }

        /// <summary>
        /// Indexes are positions in the given list, not device Ids. Each member sends on its
        /// position plus startAtChannel and hears every member of its group, itself included.
        /// Example: members at positions 4 to 6 with start 0 send on 4, 5 and 6.
        /// </summary>
        void CreateDeviceGroup(DeviceGroup deviceGroup, List<Device> deviceCollection, int startAtChannel) {
            //assign devices to the group, create sending and receiver params

            foreach (var deviceIndex in deviceGroup.DeviceIndexCollection) {
                deviceCollection[deviceIndex].GroupId = deviceGroup.Id;
                deviceCollection[deviceIndex].Sending = deviceIndex + startAtChannel;
                foreach (var innerDeviceIndex in deviceGroup.DeviceIndexCollection) {
                    deviceCollection[deviceIndex].AddReceiving(innerDeviceIndex+startAtChannel);
                }
            }
        }

        /// <summary>
        /// Returns the list of group sizes and sets GroupSize to count. count must be at least 1,
        /// since it divides the device total.
        /// </summary>
        List<int> CreateGroupHelper(int count, List<Device> deviceCollection) {
            if (count < 1 && count > Device.MaxDevicesInGroup) {
                throw new TransportException(string.Format("Invalid group size: {0}.", count));
            }

            this.GroupSize = count;
            var returnValue = new List<int>();
            var all = deviceCollection.Count();

            // Example: 10 devices in fours give main 2 and rem 2.
            var main = all / count;
            var rem = all % count;

            //all groups with maxSize

            for (var i = 0; i < main; i++) 
            { 
                returnValue.Add(count); 
            }

            //empty
            if (returnValue.Count == 0 && rem > 0)
            {
                // Example: 3 devices in fours give a single group of 3.
                returnValue.Add(rem);
                return returnValue;
            }

            //size4, group fixed {+3,+3,-1} and rem 2
            if (count == 4 && rem == 2) {
                // Example: 10 in fours start as [4,4]; the last 4 becomes 3 and a 3 is added,
                // giving [4,3,3].
                returnValue[returnValue.Count - 1] = returnValue[returnValue.Count - 1] - 1;
                returnValue.Add(3);
                return returnValue;
            }

            //size4, rem 1 && main 1
            if (count == 4 && returnValue.Count == 1 && rem == 1) {
                // 5 devices in fours: 4 becomes 3, then a 2 is added.
                returnValue[0] = returnValue[0] - 1;
                returnValue.Add(2); 
                return returnValue;
            }

            //size4, group fixed {+2,+2,-1,-1} and rem 1
            if (count == 4 && rem == 1) {
                // Example: 9 in fours start as [4,4]; both become 3 and a 3 is added, giving
                // [3,3,3].
                returnValue[returnValue.Count - 1] = returnValue[returnValue.Count - 1] - 1;
                returnValue[returnValue.Count - 2] = returnValue[returnValue.Count - 2] - 1;
                returnValue.Add(3);
                return returnValue;
            }

            //rem = 1
            if (rem == 1) {
                // Example: 7 in twos give [2,2,2] and then [3,2,2], so the extra device joins the
                // first group.
                returnValue[0] = returnValue[0] + rem;
                return returnValue;
            }
            //rem = 2 || rem = 3
            if (rem > 0) {
                // Example: 8 in threes give [3,3,2].
                returnValue.Add(rem);
                return returnValue;
            }
            return returnValue;
        }

        /// <summary>
        /// Groups students by position from channel 0, then publishes Groups, which keeps the
        /// GroupSize just set.
        /// </summary>
        public void ModeAdjacentGroups(int count) {
            ModeDefault(false);
            ModeAdjacentGroups(count, GetStudentDevices(), 0);
            ReleaseModeChangedEvent(Mode.Groups);
        }

        protected void ModeAdjacentGroups(int count, List<Device> deviceCollection, int startAtChannel) {
            var helper = CreateGroupHelper(count, deviceCollection);
            ModeAdjacentGroups(deviceCollection, helper, startAtChannel);
        }

        /// <summary>
        /// Fills groups with consecutive positions. Example: sizes [4,3,3] give positions 0-3, 4-6
        /// and 7-9.
        /// </summary>
        protected void ModeAdjacentGroups(List<Device> deviceCollection, List<int> groupHelper, int startAtChannel) {
            Clear(deviceCollection);

            var deviceCollections = new List<DeviceGroup>();
            var offset = 0;
            for (var i = 0; i < groupHelper.Count; i++) {
                var deviceGroup = new DeviceGroup() { Id = i };

                var size = groupHelper[i];
                for (var j = 0; j < size; j++) {
                    var index = j + offset;
                    deviceGroup.DeviceIndexCollection.Add(index);
                }
                offset += size;
                deviceCollections.Add(deviceGroup);
            }

            foreach (var deviceGroup in deviceCollections) {
                CreateDeviceGroup(deviceGroup, deviceCollection, startAtChannel);
            }
        }

        public void ModeAlternantGroups(int count) {
            ModeDefault(false);
            ModeAlternantGroups(count, GetStudentDevices(), 0);
            ReleaseModeChangedEvent(Mode.Groups);
        }

        protected void ModeAlternantGroups(int count, List<Device> deviceCollection, int startAtChannel) {
            Clear(deviceCollection);

            var helper = CreateGroupHelper(count, deviceCollection);

            var deviceCollections = new List<DeviceGroup>();
            var offset = 0;
            for (var i = 0; i < helper.Count; i++) {
                var deviceGroup = new DeviceGroup() { Id = i };

                var size = helper[i];

                for (var j = 0; j < size; j++) {
                    // The index works out as offset + j * groupCount, which deals positions
                    // round-robin. Example: sizes [4,3,3] give group 0 positions 0,3,6,9, group 1
                    // positions 1,4,7 and group 2 positions 2,5,8.
                    var index = (j) + offset + (j * (helper.Count - 1));
                    deviceGroup.DeviceIndexCollection.Add(index);
                }
                offset += 1;

                deviceCollections.Add(deviceGroup);
            }

            foreach (var deviceGroup in deviceCollections) {
                CreateDeviceGroup(deviceGroup, deviceCollection, startAtChannel);
            }
        }

        public void ModeRandomGroups(int count) {
            ModeDefault(false);
            ModeRandomGroups(count, GetStudentDevices(), 0);
            ReleaseModeChangedEvent(Mode.Groups);
        }

        /// <summary>
        /// Channels follow the shuffled order, so a device's channel depends on its random position
        /// and not on its Id. The shuffle empties the list passed in by the caller.
        /// </summary>
        protected void ModeRandomGroups(int count, List<Device> deviceCollection, int startAtChannel) {
            ShuffleDevices(ref deviceCollection);
            ModeAdjacentGroups(count, deviceCollection, startAtChannel);
            SortDevicesById(ref deviceCollection);
        }

        /// <summary>
        /// Publishes nothing; the manual mode logic builds groups from later clicks.
        /// </summary>
        public void ModeManualGroups() {
            DeviceMode = Mode.GroupsManual;
            ModeLogic = new Modes.ModeManual(this);
        }

        /// <summary>
        /// Ignored unless manual mode logic is active.
        /// </summary>
        public void ModeManualDeviceClick(Device device)
        {
            var manual = ModeLogic as Modes.ModeManual;
            if (manual != null)
            {
                manual.ClickPerformed(device);
            }
        }

        public void ModeManualNextGroupClick()
        {
            var manual = ModeLogic as Modes.ModeManual;
            if (manual != null)
            {
                manual.NextGroup();
            }
        }

        /// <summary>
        /// Each student sends on a channel equal to its Id, takes line in instead of the
        /// microphone, hears itself locally and receives nothing.
        /// </summary>
        public void ModeSelfPc() {
            ModeDefault(false);
            ClearStudentSendingAndReceiving();

            var devs = GetStudentDevices();
            foreach(var dev in devs) {
                dev.Clear();
                dev.Sending = dev.Id;
                dev.MixerLineIn = true;
                dev.MixerMicrophone = false;
                dev.LocalFeedbackEnabled = true;
            }

            ReleaseModeChangedEvent(Mode.SelfPc);
        }

        /// <summary>
        /// Each student's microphone flag is flipped on its own, so devices that differ keep
        /// differing.
        /// </summary>
        public void ToggleMicInSelfPcMode()
        {
            foreach(var dev in GetStudentDevices()) {
                dev.MixerMicrophone = !dev.MixerMicrophone;
            }

            ReleaseModeChangedEvent();
        }

        /// <summary>
        /// True if any student has its microphone mixed in.
        /// </summary>
        public bool IsMicActiveInSelfPcMode()
        {
            int active = 0;

            foreach(var dev in GetStudentDevices()) {
                if (dev.MixerMicrophone) {
                    active++;
                }
            }

            return active > 0;
        }

        /// <summary>
        /// Leaves every device cleared and only sets the mode to Reading.
        /// </summary>
        public void ModeReading() {
            ModeDefault(false);
            Clear();
            ReleaseModeChangedEvent(Mode.Reading);
        }

        /// <summary>
        /// The reader sends on channel 0 to every class device, the teacher included, and the
        /// teacher also receives it.
        /// </summary>
        public void ModeReading(Device d) {
            ModeDefault(false);
            ModeReading(d, 0, GetClassDevices());
            Wire(d);
            ReleaseModeChangedEvent(Mode.Reading);
        }

        protected void ModeReading(Device d, int channel, List<Device> deviceCollection) {
            Clear();
            ModeConvo(d, channel, deviceCollection);
        }

        /// <summary>
        /// Two-way reading: d takes the first free student channel, and d and the teacher each hear
        /// both channels. Clear also stops recording.
        /// </summary>
        protected void ModeReadingConvo(Device d) {
            Clear();
            d.Sending = GetFirstFreeChannel();
            TeacherDevice.Sending = Device.TeacherChannel;
            TeacherDevice.Receiving.Clear();
            d.Receiving.Clear();
            TeacherDevice.Receiving.Add(TeacherDevice.Sending);
            TeacherDevice.Receiving.Add(d.Sending);
            d.Receiving.Add(TeacherDevice.Sending);
            d.Receiving.Add(d.Sending);
            ReleaseModeChangedEvent(Mode.Reading);
        }

        public void ModeReadingAll() {
            ModeDefault(false);
            ModeReadingAll(GetStudentDevices());
            ReleaseModeChangedEvent(Mode.ReadingAll);
        }

        /// <summary>
        /// Each student sends on a channel equal to its Id and hears only itself.
        /// </summary>
        protected void ModeReadingAll(List<Device> deviceCollection) {
            Clear(deviceCollection);
            foreach (var device in deviceCollection) {
                device.Sending = device.Id;
                device.AddReceiving(device.Id);
            }
        }

        /// <summary>
        /// One recording per student, named by device number; setting ReadingAllTest without
        /// ModeDefault keeps the routing.
        /// </summary>
        private void ModeReadingStartReadingTestForAll()
        {
            ModeReadingStartReadingTest(GetStudentDevices());
            DeviceMode = Mode.ReadingAllTest;
            ReleaseModeChangedEvent();
        }

        private void ModeReadingStopReadingTestForAll()
        {
            ClearRecorders();
            DeviceMode = Mode.ReadingAll;
            ReleaseModeChangedEvent();
        }

        protected void ModeReadingStartReadingTest(List<Device> deviceCollection)
        {
            foreach(var device in deviceCollection) {
                RecordStart(device);
            }
        }

        /// <summary>
        /// Every enabled student's channel must appear in some active recording. With no students,
        /// the result is true.
        /// </summary>
        public bool IsGroupTestChecked() {
            foreach(var dev in GetStudentDevices()) {
                if (Recorder.ActiveRecords.Count(x => x.ActiveChannels.Contains(dev.Sending)) == 0) {
                    return false;
                }    
            }
            return true;
        }

        /// <summary>
        /// Requires Groups mode, and either the audio switch is off or it is in its second
        /// position.
        /// </summary>
        public bool IsGroupTestEnabled()
        {
            return DeviceMode == Mode.Groups && (!GetAudioSwitchMode() || !IsAudioSwitchEnabled());
        }

        public void ToggleGroupsTest() {
            if (IsGroupTestChecked()) {
                ClearRecorders();
            } else {
                // Min and Max throw on an empty sequence, so starting a test needs at least one
                // enabled student. Every group Id between them is recorded.
                int minGroupId = GetStudentDevices().Min(x => x.GroupId);
                int maxGroupId = GetStudentDevices().Max(x => x.GroupId);

                for (var i = minGroupId; i <= maxGroupId; i++) {
                    RecordGroupStart(i);
                }
            }

            ReleaseModeChangedEvent();
        }

        /// <summary>
        /// Throws outside ReadingAll and ReadingAllTest.
        /// </summary>
        public void ToggleReadingAllTest() {
            if (DeviceMode == Mode.ReadingAll) {
                ModeReadingStartReadingTestForAll();
            } else if (DeviceMode == Mode.ReadingAllTest) {
                ModeReadingStopReadingTestForAll();
            } else {
                throw new TransportException("Cannot toggle reading test: wrong mode");
            }
        }

        /// <summary>
        /// Allows one device in the list not to listen. Example: 6 devices with 5 receiving gives
        /// true, and an empty list gives true whenever the audio device is sending.
        /// </summary>
        private bool AreMostDevicesListening(List<Device> deviceCollection, Device audioDevice) {
            if (!audioDevice.IsSending()) {
                return false;
            }

            var receivingDevices = CountReceivingDevices(deviceCollection, audioDevice.Sending);

            return receivingDevices >= deviceCollection.Count - 1;
        }

        /// <summary>
        /// In pairs mode, audio 1 targets the first members; otherwise it targets every enabled
        /// student.
        /// </summary>
        private bool IsAudio1Sending(Device audioDevice) {
            List<Device> devices;
            if (IsGroup2Mode()) {
                devices = GetFirstGroupMembers();
            } else {
                devices = GetStudentDevices();
            }
            return AreMostDevicesListening(devices, audioDevice);
        }

        /// <summary>
        /// Outside pairs mode, there is no audio 2.
        /// </summary>
        private bool IsAudio2Sending(Device audioDevice) {
            if (!IsGroup2Mode()) {
                return false;
            }

            return AreMostDevicesListening(GetOtherGroupMembers(), audioDevice);
        }



        public bool IsAudioA1Sending() {
            return IsAudio1Sending(AudioADevice);
        }

        public bool IsAudioB1Sending() {
            return IsAudio1Sending(AudioBDevice);
        }

        public bool IsAudioC1Sending() {
            return IsAudio1Sending(AudioPcDevice);
        }

        public bool IsAudioD1Sending() {
            return IsAudio1Sending(AudioDDevice);
        }

        public bool IsAudioA2Sending() {
            return IsAudio2Sending(AudioADevice);
        }

        public bool IsAudioB2Sending() {
            return IsAudio2Sending(AudioBDevice);
        }

        public bool IsAudioC2Sending() {
            return IsAudio2Sending(AudioPcDevice);
        }

        public bool IsAudioD2Sending() {
            return IsAudio2Sending(AudioDDevice);
        }

        /// <summary>
        /// Returns null outside pairs mode. Otherwise it takes the first enabled device of each
        /// group Id from 0 up to MaxNumberOfGroups - 1, skipping empty groups.
        /// </summary>
        public List<Device> GetFirstGroupMembers() {
            if (!IsGroup2Mode()) {
                return null;
            }
            var returnValue = new List<Device>();

            for (var i = 0; i < Device.MaxNumberOfGroups; i++) {
                var device = GetDevicesByGroupId(i).FirstOrDefault();
                if (device != null) {
                    returnValue.Add(device);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Returns null outside pairs mode; otherwise it returns every group member except the
        /// first of each group.
        /// </summary>
        public List<Device> GetOtherGroupMembers() {
            if (!IsGroup2Mode()) {
                return null;
            }
            var returnValue = new List<Device>();

            for (var i = 0; i < Device.MaxNumberOfGroups; i++) {
                var devices = GetDevicesByGroupId(i).Where((x, idx) => idx != 0);
                returnValue.AddRange(devices);
            }
            return returnValue;
        }

        /// <summary>
        /// An audio device is kept while the teacher or any student receives its channel; otherwise
        /// it is cleared.
        /// </summary>
        public void ClearUnusedAudioDevices()
        {
            foreach (var device in GetAudioDevices())
            {
                if (TeacherDevice.Receiving.Contains(device.Sending))
                {
                    continue;
                }

                if (IsAnyStudentReceiving(device))
                {
                    continue;
                }

                device.Clear();
            }
        }

        public bool IsPcAudioDeviceActive()
        {
            return AudioPcDevice.IsSending();
        }

        /// <summary>
        /// Every student's routing is cleared before the unused audio devices, so audio heard only
        /// by students is freed and its channel can be reused. A silent audio device then takes a
        /// free audio channel, and the call throws if none is left.
        /// </summary>
        public void SetAudio(Device audioDevice, List<Device> deviceCollection) {
            AssertAudioDevice(audioDevice);
            ClearStudentSendingAndReceiving();
            foreach (var d in deviceCollection) {
                d.ClearSendingAndReceiving();
            }
            ClearUnusedAudioDevices();

            if (!audioDevice.IsSending()) {
                var freeChannel = GetFirstFreeAudioChannel();
                if (freeChannel == -1) {
                    throw new TransportException("No free audio channel.");
                }
                audioDevice.Sending = freeChannel;
            }

            foreach (var d in deviceCollection) {
                d.AddReceiving(audioDevice.Sending);
            }
        }

        /// <summary>
        /// Clearing the listeners first lets ClearUnusedAudioDevices also stop the audio device
        /// once nobody hears it.
        /// </summary>
        public void UnsetAudio(Device audioDevice, List<Device> deviceCollection) {
            AssertAudioDevice(audioDevice);

            foreach (var d in deviceCollection) {
                d.ClearSendingAndReceiving();
            }

            ClearUnusedAudioDevices();
        }

        /// <summary>
        /// Stores a copy made by the TransporterState copy constructor under the key.
        /// </summary>
        public void SaveTransporter(string key) {
            var state = new TransporterState(_state);
            _storage.StoreTransporterState(state, key);          
        }

        /// <summary>
        /// Stops every recording before checking the key, so recordings end even when it throws.
        /// The restored state replaces _state, and its key is removed, so each snapshot restores
        /// once.
        /// </summary>
        public void RestoreTransporter(string key) {
            Recorder.StopRecordingAll();

            if (!_storage.ContainsKey(key)) {
                throw new TransportException("Nothing to restore.");
            }

            _state = _storage.GetTransporterState(key);
            _storage.Remove(key);
        }

        public bool IsAnyAudioDeviceSending() {
            return GetAudioDevices().Any(d => d.IsSending());
        }

        /// <summary>
        /// True when any enabled student receives a channel that Device.IsAudioChannel accepts.
        /// </summary>
        public bool IsAnyStudentListeningAudio() {
            foreach(var dev in GetStudentDevices()) {
                if (dev.Receiving.Any(Device.IsAudioChannel)) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Leaves every device cleared and sets the mode to Convo.
        /// </summary>
        public void ModeConvo() {
            ModeDefault(false);
            Clear();
            ReleaseModeChangedEvent(Mode.Convo);
        }

        /// <summary>
        /// Throws outside Convo. The device takes the first free student channel, every student
        /// hears it and the teacher is wired to it; the mode is published through the counter
        /// check.
        /// </summary>
        public void ModeConvo(Device d) {
            if (DeviceMode != Mode.Convo) {
                throw new TransportException("Transporter must be in 'Convo' mode.");
            }
            var channel = GetFirstFreeChannel();
            ModeConvo(d, channel, GetStudentDevices());
            Wire(d);
            ReleaseModeChangedEventWithCounterCheck(Mode.Convo);
        }

        /// <summary>
        /// Throws for devices that are not class devices; only the listed devices get the channel.
        /// </summary>
        protected void ModeConvo(Device d, int channel, List<Device> deviceCollection) {
            if (!d.IsClassDevice()) {
                throw new TransportException(string.Format("Device {0} is not a class device.", d.Id));
            }
            d.Sending = channel;
            AddReceiving(channel, deviceCollection);
        }

        /// <summary>
        /// A speaking device is removed from every class device's receiving set. A silent one may
        /// speak while fewer than MaxStudentsInConvoMode students are sending; the teacher is
        /// always allowed. A silent device that is refused still triggers a publish.
        /// </summary>
        public void ModeConvoToggleDevice(Device d) {
            if (d.IsSending()) {
                foreach (var dev in GetClassDevices()) {
                    dev.DelReceiving(d.Sending);
                }
                d.Sending = -1;
            } else {
                if (GetSendingStudentNumber() < TransportConfig.MaxStudentsInConvoMode || d == TeacherDevice) {
                    var channel = GetFirstFreeChannel();
                    d.Sending = channel;
                    foreach (var dev in GetClassDevices()) {
                        dev.AddReceiving(channel);
                    }
                }
            }
            ReleaseModeChangedEventWithCounterCheck(Mode.Convo);
        }

        /// <summary>
        /// Only students hear the new speaker; the teacher is not wired to it.
        /// </summary>
        public void GiveVoice(Device d) {
            var channel = GetFirstFreeChannel();
            d.Sending = channel;
            foreach (var dev in GetStudentDevices()) {
                dev.AddReceiving(channel);
            }
        }

        /// <summary>
        /// Removes the device's channel from students only, then silences it.
        /// </summary>
        public void TakeVoice(Device d) {
            foreach (var dev in GetStudentDevices()) {
                dev.DelReceiving(d.Sending);
            }
            d.Sending = -1;
        }

        /// <summary>
        /// The first half takes the odd device. Example: 7 students give half1Size 4 and half2Size
        /// 3.
        /// </summary>
        public void GetHalfSizes(out int half1Size, out int half2Size) {
            var devices = GetStudentDevices();
            var mod = devices.Count % 2;
            half2Size = devices.Count / 2;

            half1Size = mod == 0 ? half2Size : half2Size + mod;
        }

        protected int GetHalfSize(bool secondHalf) {
            int half1size;
            int half2size;
            GetHalfSizes(out half1size, out half2size);

            if (secondHalf) {
                return half2size;
            }
            return half1size;
        }

        /// <summary>
        /// Channels for the second half start after the first half's size. Example: with 7
        /// students, the second half starts at channel 4.
        /// </summary>
        protected int GetHalfChannelOffset(bool secondHalf) {
            int half1size;
            int half2size;

            GetHalfSizes(out half1size, out half2size);

            if (secondHalf) {
                return half1size;
            }
            return 0;
        }

        /// <summary>
        /// Split by position among enabled students in DeviceCollection order.
        /// </summary>
        protected List<Device> GetDeviceListByHalf(bool secondHalf) {
            int half1Size;
            int half2Size;

            GetHalfSizes(out half1Size, out half2Size);

            if (secondHalf) {
                return GetStudentDevices().Where((x, i) => (i >= half1Size)).ToList();
            }
            return GetStudentDevices().Where((x, i) => (i < half1Size)).ToList();
        }

        /// <summary>
        /// The half-mode builders publish nothing and do not reset the other half; the caller
        /// publishes.
        /// </summary>
        public void ModeHalfAdjacentGroups(int count, bool secondHalf) {
            var devices = GetDeviceListByHalf(secondHalf);
            var offset = GetHalfChannelOffset(secondHalf);
            ModeAdjacentGroups(count, devices, offset);
        }

        public void ModeHalfAlternantGroups(int count, bool secondHalf) {
            var devices = GetDeviceListByHalf(secondHalf);
            var offset = GetHalfChannelOffset(secondHalf);
            ModeAlternantGroups(count, devices, offset);
        }

        public void ModeHalfRandomGroups(int count, bool secondHalf) {
            var devices = GetDeviceListByHalf(secondHalf);
            var offset = GetHalfChannelOffset(secondHalf);
            ModeRandomGroups(count, devices, offset);
        }

        /// <summary>
        /// Clear resets every device and stops recording, so the other half is cleared as well. The
        /// speaker sends on the half's first channel.
        /// </summary>
        public void ModeHalfConvo(Device d, bool secondHalf) {
            var devices = GetDeviceListByHalf(secondHalf);
            var offset = GetHalfChannelOffset(secondHalf);

            if (!devices.Contains(d)) {
                throw new TransportException(string.Format("Device {0} is not in the collection.", d.Id));
            }
            Clear();

            if (secondHalf) {
                ModeConvo(d, offset, devices);
            } else ModeConvo(d, 0, devices);
        }

        /// <summary>
        /// The two speakers take the half's first two channels, and both channels reach every
        /// device of the half.
        /// </summary>
        public void ModeHalfConvo(Device d1, Device d2, bool secondHalf) {
            var devices = GetDeviceListByHalf(secondHalf);
            var offset = GetHalfChannelOffset(secondHalf);

            if (!devices.Contains(d1)) {
                throw new TransportException(string.Format("Device {0} is not in the collection.", d1.Id));
            }
            if (!devices.Contains(d2)) {
                throw new TransportException(string.Format("Device {0} is not in the collection.", d2.Id));
            }
            Clear();

            if (secondHalf) {
                ModeConvo(d1, offset, devices);
                ModeConvo(d2, offset + 1, devices);
            } else {
                ModeConvo(d1, 0, devices);
                ModeConvo(d2, 1, devices);
            }
        }

        /// <summary>
        /// The audio device sends on a channel equal to its own Id to the chosen half.
        /// </summary>
        public void ModeHalfAudio(Device d, string audioSource, bool secondHalf) {
            var devices = GetDeviceListByHalf(secondHalf);
            StartAudio(d, audioSource, devices);
        }

        public void ModeHalfReadingTest(bool secondHalf) { }

        /// <summary>
        /// Logs and throws when a device is not sending or the list is empty, so a recording never
        /// starts with a missing channel.
        /// </summary>
        public static HashSet<int> ChannelsToBeRecorded(List<Device> devices) {
            var retVal = new HashSet<int>();
            foreach (var d in devices) {
                if (d.Sending >= 0) {
                    retVal.Add(d.Sending);
                }
                else
                {
                    Log.Error(string.Format("Error: device {0} selected to record has disabled microphone", d.Id));
                    throw new TransportException(string.Format("Error: device {0} selected to record has disabled microphone", d.Id));
                }
            }

            if (retVal.Count == 0)
            {
                Log.Error("no channel selected for the recorder");
                throw new TransportException("no channel selected for the recorder");
            }
            return retVal;
        }

        /// <summary>
        /// Manual mode logic decides when active. Otherwise, reading and convo modes give 3 for a
        /// speaking device and 1 for the rest, Lector gives 1, and other modes give GroupId + 1, or
        /// 0 with no group or a null device.
        /// </summary>
        public int GetGroupKindForDevice(Device d) {

            var manualMode = ModeLogic as Modes.ModeManual;
            if (manualMode != null)
            {
                return manualMode.GetGroupKindForDevice(d);
            }
            else
            {
                if (d == null)
                {
                    return 0;
                }

                if (DeviceMode == Mode.Reading) {
                    return d.IsSending() ? 3 : 1;
                }

                if (DeviceMode == Mode.ReadingAll || DeviceMode == Mode.ReadingAllTest) {
                    return d.IsSending() ? 3 : 1;
                }

                if (DeviceMode == Mode.Convo) {
                    return d.IsSending() ? 3 : 1;
                }

                if (DeviceMode == Mode.Lector) {
                    return 1;
                }

                if (d.GroupId > -1) {
                    return d.GroupId + 1;
                }

                return 0;                
            }
        }

        /// <summary>
        /// Publishes so the driver receives the new mirroring flag.
        /// </summary>
        public void SetTeacherMirroring(bool state)
        {
            TeacherDevice.IsRightChannelMirrored = state;
            ReleaseModeChangedEvent();
        }

        public bool GetTeacherMirroring()
        {
            return TeacherDevice.IsRightChannelMirrored;
        }

        /// <summary>
        /// True while the routing saved before a teacher call is waiting to be restored.
        /// </summary>
        public bool IsTeacherCallingLinkEnabled() {
            return _storage.ContainsKey(StateBeforeCallingStudent);
        }

        /// <summary>
        /// Restores and consumes the teacher-call snapshot when present. Callers use the result to
        /// skip their own action.
        /// </summary>
        public bool RestoreStateBeforeLinkedToTeacher()
        {
            if (IsTeacherCallingLinkEnabled()) {
                RestoreTransporter(StateBeforeCallingStudent);
                return true;
            }

            return false;
        }

        /// <summary>
        /// A pending call is restored first, so the snapshot saved next is the routing without any
        /// call and a second call does not save a call state. Throws ArgumentException for devices
        /// that are not class devices.
        /// </summary>
        public void LinkDeviceToTeacher(Device dev)
        {
            if (!dev.IsClassDevice()) {
                throw new ArgumentException("input device should be class device");
            }

            RestoreStateBeforeLinkedToTeacher();
            
            SaveTransporter(StateBeforeCallingStudent);
            UnlinkAndResetDevice(TeacherDevice);

                        // The device is fetched again by Id, because the restore above may have
                        // replaced _state and left dev pointing at an old object.
                        var sameDeviceOnUiList = GetDeviceById(dev.Id);

            // AUDIO
            if (IsAnyStudentListeningAudio()) {

                // While students listen to audio, the call runs on two audio channels: the
                // student's channel is set before the second lookup, so that lookup returns a
                // different channel. Both sides hear both channels.
                UnlinkAndResetDevice(sameDeviceOnUiList);
                var firstFreeAudioChannel = GetFirstFreeAudioChannel();
                
                sameDeviceOnUiList.Sending = firstFreeAudioChannel;
                sameDeviceOnUiList.AddReceiving(firstFreeAudioChannel);


                var secondFreeAudioChannel = GetFirstFreeAudioChannel();
                TeacherDevice.Sending = secondFreeAudioChannel;

                sameDeviceOnUiList.AddReceiving(secondFreeAudioChannel);

                TeacherDevice.AddReceiving(firstFreeAudioChannel);
                TeacherDevice.AddReceiving(secondFreeAudioChannel);
            }

            // NORMAL
            else
            {
                // Without audio, the student takes the first free student channel, hears itself,
                // and is then linked two-way with the teacher on TeacherChannel.
                UnlinkAndResetDevice(sameDeviceOnUiList);
                var firstFreeChannel = GetFirstFreeChannel();

                sameDeviceOnUiList.Sending = firstFreeChannel;
                sameDeviceOnUiList.AddReceiving(firstFreeChannel);
                Link(sameDeviceOnUiList);
            }

            ReleaseModeChangedEvent();
        }
    }
}
