/*
 * Links a WPF task panel to a Transporter. It turns panel commands into Transporter calls and
 * computes checked, enabled and visibility values from the transporter's current mode, group sizes
 * and device flags each time they are read. The view model keeps only four pieces of state: the
 * transporter, the chosen sub-panel, a pending group size and the last PC audio state seen. When
 * the transporter raises ModeChanged, it clears the pending group size and chooses the sub-panel
 * again. It then raises property notifications and LayoutStateChanged, and finally reports PC
 * audio switching on or off through its own events.
 */
using System;
using System.Windows;
using Dalrenex.Backend;
using Dalrenex.Commands;
using Dalrenex.Protection;
using Dalrenex.Transport;
using Delegate = System.Delegate;

namespace Dalrenex.ViewModels
{
    public class TaskPanelVm : ViewModelBase
    {
        /// <summary>
        /// Every getter and command goes through this one instance. The constructor sets it and
        /// nothing here replaces it.
        /// </summary>
        private readonly Transporter _transporter;

        public TaskPanelVm(Transporter transporter)
        {
            _transporter = transporter;
            // Subscribing here keeps the panel in step with every mode change the transporter
            // reports, not only those started by this panel's commands.
            _transporter.ModeChanged += transporter_ModeChanged;
            // Fills every Cmd property before the constructor returns, so views bound to this
            // instance get live commands.
            InitCommands();
        }

        /// <summary>
        /// Refresh raises this last, after the sub-panel choice and the bindings have been updated.
        /// The sender is this view model and the arguments are empty.
        /// </summary>
        public event LayoutStateChangedEventHandler LayoutStateChanged;

        #region VisibleSubTaskPanel

        /// <summary>
        /// Starts as None, so a freshly built view model shows no sub-panel until Refresh, Convo or
        /// the public setter changes it.
        /// </summary>
        private VisibleSubTaskPanel _visibleSubTaskPanel = VisibleSubTaskPanel.None;


        protected virtual void OnLayoutChanged(EventArgs e)
        {
            // The event is null when nothing is subscribed, and this check keeps Refresh from
            // throwing in that case.
            if (LayoutStateChanged != null)
            {
                LayoutStateChanged(this, e);
            }
        }

        #endregion

        #region derived properties

        #region Backing Properites

        /// <summary>
        /// Holds the group size picked by G2Opts, G3Opts or G4Opts (2, 3 or 4), or 0 when none is
        /// pending. It is separate from the transporter's GroupSize. GroupAdjacent, GroupAlternant
        /// and GroupRandom read it, and transporter_ModeChanged resets it to 0.
        /// </summary>
        private int _groupSize;

        /// <summary>
        /// The setter changes the value without raising a notification. GroupOptionsVisibility and
        /// ReadingAllOptionsVisibility reflect a new value only after UpdateBindings raises them.
        /// </summary>
        public VisibleSubTaskPanel VisibleSubTaskPanel
        {
            get { return _visibleSubTaskPanel; }
            set { _visibleSubTaskPanel = value; }
        }

        public bool AudioA1Checked
        {
            get
            {
                // Asks the transporter on every read. The view sees a change only when
                // UpdateBindings raises AudioA1Checked, and the same holds for the other group
                // audio flags below.
                if (_transporter.IsAudioA1Sending())
                {
                    return true;
                }
                return false;
            }
            set
            {
            }
        }

        public bool AudioB1Checked
        {
            get
            {
                if (_transporter.IsAudioB1Sending())
                {
                    return true;
                }
                return false;
            }
            set
            {
            }
        }

        public bool AudioC1Checked
        {
            get
            {
                if (_transporter.IsAudioC1Sending())
                {
                    return true;
                }
                return false;
            }
            set
            {
            }
        }

        public bool AudioD1Checked
        {
            get
            {
                if (_transporter.IsAudioD1Sending())
                {
                    return true;
                }
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Mirrors the transporter's JoinTeacherWithAudio1 flag, which AudioPlusTeacher1 flips
        /// through ToggleJoinTeacherWithAudio1.
        /// </summary>
        public bool Audio1PlusTeacherChecked
        {
            get
            {
                if (_transporter.JoinTeacherWithAudio1)
                {
                    return true;
                }
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Group 2 counterpart of AudioA1Checked. It is read through IsAudioA2Sending and raised by
        /// UpdateBindings together with the other group 2 flags.
        /// </summary>
        public bool AudioA2Checked
        {
            get
            {
                if (_transporter.IsAudioA2Sending())
                {
                    return true;
                }
                return false;
            }
            set
            {
            }
        }

        public bool AudioB2Checked
        {
            get
            {
                if (_transporter.IsAudioB2Sending())
                {
                    return true;
                }
                return false;
            }
            set
            {
            }
        }

        public bool AudioC2Checked
        {
            get
            {
                if (_transporter.IsAudioC2Sending())
                {
                    return true;
                }
                return false;
            }
            set
            {
            }
        }

        public bool AudioD2Checked
        {
            get
            {
                if (_transporter.IsAudioD2Sending())
                {
                    return true;
                }
                return false;
            }
            set
            {
            }
        }

        public bool Audio2PlusTeacherChecked
        {
            get
            {
                if (_transporter.JoinTeacherWithAudio2)
                {
                    return true;
                }
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns the Visibility enum name as text, either "Visible" or "Collapsed". Lector mode
        /// is tested first, so it hides this panel even when IsGroup2Mode would return true.
        /// </summary>
        public string AudioPanel2Visibility
        {
            get
            {
                if (_transporter.DeviceMode == Mode.Lector)
                {
                    return Visibility.Collapsed.ToString();
                }

                if (_transporter.IsGroup2Mode())
                {
                    return Visibility.Visible.ToString();
                }
                return Visibility.Collapsed.ToString();
            }
        }

        /// <summary>
        /// Shown in every mode except Lector. Unlike panel 2, it does not depend on group mode.
        /// </summary>
        public string AudioPanel1Visibility
        {
            get
            {
                if (_transporter.DeviceMode == Mode.Lector)
                {
                    return Visibility.Collapsed.ToString();
                }
                return Visibility.Visible.ToString();
            }
        }

        /// <summary>
        /// True exactly when the device mode is Lector, a mode that Lector() toggles.
        /// </summary>
        public bool IsLectorModeEnabled
        {
            get
            {
                if (_transporter.DeviceMode == Mode.Lector)
                {
                    return true;
                }
                return false;
            }
            set
            {
            }
        }

        public bool IsJoinTeacherWithAudio1Enabled
        {
            get
            {
                if (_transporter.IsJoinTeacherWithAudio1Enabled())
                {
                    return true;
                }
                return false;
            }
            set
            {
            }
        }

        public bool IsJoinTeacherWithAudio2Enabled
        {
            get
            {
                if (_transporter.IsJoinTeacherWithAudio2Enabled())
                {
                    return true;
                }
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Both conditions must hold. With the audio switch on but the mode set to Lector, Convo or
        /// a reading mode, this returns false. In Default or Groups mode with the switch off, it
        /// also returns false.
        /// </summary>
        private bool IsAudioListeningEnabled()
        {
            return AudioSwitchChecked && (_transporter.DeviceMode == Mode.Default || _transporter.DeviceMode == Mode.Groups);
        }

        public bool Audio1PanelEnabled
        {
            get { return IsAudioListeningEnabled(); }
        }

        /// <summary>
        /// Adds a third condition: the transporter's GroupSize must be exactly 2. For example, with
        /// the switch on, mode Groups and GroupSize 3, this is false while Audio1PanelEnabled is
        /// true.
        /// </summary>
        public bool Audio2PanelEnabled
        {
            get { return IsAudioListeningEnabled() && _transporter.GroupSize == 2; }
        }

        /// <summary>
        /// Read from the SerialNumber singleton rather than from the transporter, so mode changes
        /// do not affect it.
        /// </summary>
        public bool Audio3Enabled
        {
            get { return SerialNumber.Instance.Autio3Enabled; }
        }

        public bool Audio4Enabled
        {
            get { return SerialNumber.Instance.Autio4Enabled; }
        }

        /// <summary>
        /// True in Default, Groups, ReadingAll and ReadingAllTest. False in every other mode,
        /// including Lector, Convo, Reading, GroupsManual and SelfPc.
        /// </summary>
        public bool LectorListeningPanelEnabled
        {
            get
            {
                if (_transporter.DeviceMode == Mode.Default ||
                    _transporter.DeviceMode == Mode.Groups ||
                    _transporter.DeviceMode == Mode.ReadingAll ||
                    _transporter.DeviceMode == Mode.ReadingAllTest)
                {
                    return true;
                }
                return false;
            }
        }

        public bool MasterRecordEnabled
        {
            get { return _transporter.IsMasterRecordEnabled(); }
        }

        public bool MasterRecordChecked
        {
            get { return _transporter.IsMasterRecordChecked(); }
        }

        public bool IsMicEnabledInSelfPcMode
        {
            get { return _transporter.IsMicActiveInSelfPcMode(); }
        }

        /// <summary>
        /// Returns the Mode enum name as text, for example "Groups". It is the first name raised by
        /// UpdateBindings.
        /// </summary>
        public string DeviceMode
        {
            get { return _transporter.DeviceMode.ToString(); }
        }

        /// <summary>
        /// Depends on VisibleSubTaskPanel rather than directly on the device mode, so it is current
        /// only once UpdateSubTaskPanel has run. After Convo sets the panel directly, the view
        /// re-reads this only when UpdateBindings next raises it.
        /// </summary>
        public string GroupOptionsVisibility
        {
            get
            {
                if (VisibleSubTaskPanel == VisibleSubTaskPanel.GroupOptions)
                {
                    return Visibility.Visible.ToString();
                }
                return Visibility.Collapsed.ToString();
            }
        }

        public string ReadingAllOptionsVisibility
        {
            get
            {
                if (VisibleSubTaskPanel == VisibleSubTaskPanel.ReadingAllOptions)
                {
                    return Visibility.Visible.ToString();
                }
                return Visibility.Collapsed.ToString();
            }
        }

        /// <summary>
        /// Requires Groups mode as well as the size. In GroupsManual mode all three group checks
        /// are false, whatever GroupSize holds.
        /// </summary>
        public bool Group2Checked
        {
            get { return _transporter.DeviceMode == Mode.Groups && _transporter.GroupSize == 2; }
        }

        public bool Group3Checked
        {
            get { return _transporter.DeviceMode == Mode.Groups && _transporter.GroupSize == 3; }
        }

        public bool Group4Checked
        {
            get { return _transporter.DeviceMode == Mode.Groups && _transporter.GroupSize == 4; }
        }

        public bool ReadOneChecked
        {
            get { return _transporter.DeviceMode == Mode.Reading; }
        }

        /// <summary>
        /// Covers both ReadingAll and ReadingAllTest, so switching to the test variant keeps the
        /// read-all option checked.
        /// </summary>
        public bool ReadAllChecked
        {
            get { return _transporter.DeviceMode == Mode.ReadingAll || _transporter.DeviceMode == Mode.ReadingAllTest; }
        }

        public bool ConvChecked
        {
            get { return _transporter.DeviceMode == Mode.Convo; }
        }

        /// <summary>
        /// Asks whether the teacher listens to AudioADevice. ListenCChecked checks AudioPcDevice,
        /// so in these listen names C stands for the PC device.
        /// </summary>
        public bool ListenAChecked
        {
            get
            {
                if (_transporter.IsTeacherListening(_transporter.AudioADevice))
                {
                    return true;
                }
                return false;
            }
        }

        public bool ListenBChecked
        {
            get
            {
                if (_transporter.IsTeacherListening(_transporter.AudioBDevice))
                {
                    return true;
                }
                return false;
            }
        }

        public bool ListenCChecked
        {
            get
            {
                if (_transporter.IsTeacherListening(_transporter.AudioPcDevice))
                {
                    return true;
                }
                return false;
            }
        }

        public bool ListenDChecked
        {
            get
            {
                if (_transporter.IsTeacherListening(_transporter.AudioDDevice))
                {
                    return true;
                }
                return false;
            }
        }

        public bool TeacherAudioMirroringFeatureAvailable
        {
            get { return _transporter.BackendDriver.HasFeature(HardwareFeatures.TeacherAudioMirroring); }
        }

        /// <summary>
        /// Enabled only while at least one of the four listen flags is set. With none checked it is
        /// false, whatever TeacherAudioMirroringChecked reports.
        /// </summary>
        public bool TeacherAudioMirroringEnabled
        {
            get { return ListenAChecked || ListenBChecked || ListenCChecked || ListenDChecked; }
        }

        public bool TeacherAudioMirroringChecked
        {
            // Current mirroring flag, whose inverse LectorMirrorToggle writes back.
            get { return _transporter.GetTeacherMirroring(); }
        }

        public bool AudioSwitchChecked
        {
            get
            {
                if (_transporter.GetAudioSwitchMode())
                {
                    return true;
                }
                return false;
            }
        }

        public bool AudioSwitchEnabled
        {
            get
            {
                if (_transporter.IsAudioSwitchEnabled())
                {
                    return true;
                }
                return false;
            }
        }

        public bool TeacherHelpChecked
        {
            get { return _transporter.IsTeacherHelpActive(); }
        }

        public bool TeacherHelpEnabled
        {
            get { return _transporter.IsTeacherHelpEnabled(); }
        }

        public bool ConvoRemoveLectorChecked
        {
            get
            {
                // True only in Convo mode while no student receives the teacher device. In every
                // other mode it is false.
                if (!_transporter.IsAnyStudentReceiving(_transporter.TeacherDevice) &&
                    _transporter.DeviceMode == Mode.Convo)
                {
                    return true;
                }
                return false;
            }
        }

        public bool ReadingAllTestChecked
        {
            get { return _transporter.DeviceMode == Mode.ReadingAllTest; }
        }

        public bool ReadingAllTestEnabled
        {
            // Always true, independent of mode and hardware.
            get { return true; }
        }

        public bool GroupsTestChecked
        {
            get { return _transporter.IsGroupTestChecked(); }
        }

        public bool GroupsTestEnabled
        {
            get { return _transporter.IsGroupTestEnabled(); }
        }

        public bool SelfPcActive
        {
            get { return _transporter.DeviceMode == Mode.SelfPc; }
        }

        public bool SelfPcEnabled
        {
            // Depends on a feature reported by the backend driver, like
            // TeacherAudioMirroringFeatureAvailable, rather than on the current mode.
            get { return _transporter.BackendDriver.HasFeature(HardwareFeatures.SelfPcMode); }
        }

        #endregion

        #endregion

        private void InitCommands()
        {
            // Each Cmd property gets one private callback, and the pairing is by name in this
            // list. For example, CmdAudioPcLector runs LectorListenC and CmdMirrorLectorAudio runs
            // LectorMirrorToggle.
            CmdReset = new DelegateCommand(Reset);
            CmdMasterRecord = new DelegateCommand(MasterRecord);
            CmdG2Opts = new DelegateCommand(G2Opts);
            CmdG3Opts = new DelegateCommand(G3Opts);
            CmdG4Opts = new DelegateCommand(G4Opts);
            CmdGmOpts = new DelegateCommand(GmOpts);
            CmdGroupAdjacent = new DelegateCommand(GroupAdjacent);
            CmdGroupAlternant = new DelegateCommand(GroupAlternant);
            CmdGroupRandom = new DelegateCommand(GroupRandom);
            CmdGroupNext = new DelegateCommand(GroupNext);
            CmdGroupsTest = new DelegateCommand(GroupsTest);
            CmdModeSelfPc = new DelegateCommand(ModeSelfPc);
            CmdReadTest = new DelegateCommand(ReadTest);
            CmdReadAll = new DelegateCommand(ReadAll);
            CmdReadOne = new DelegateCommand(ReadOne);
            CmdConvo = new DelegateCommand(Convo);
            CmdLector = new DelegateCommand(Lector);
            CmdAudioALector = new DelegateCommand(LectorListenA);
            CmdAudioBLector = new DelegateCommand(LectorListenB);
            CmdAudioPcLector = new DelegateCommand(LectorListenC);
            CmdAudioDLector = new DelegateCommand(LectorListenD);
            CmdMirrorLectorAudio = new DelegateCommand(LectorMirrorToggle);
            CmdAudioAGroup1 = new DelegateCommand(AudioAGroup1);
            CmdAudioBGroup1 = new DelegateCommand(AudioBGroup1);
            CmdAudioPcGroup1 = new DelegateCommand(AudioPcGroup1);
            CmdAudioDGroup1 = new DelegateCommand(AudioDGroup1);
            CmdAudioPlusTeacherGroup1 = new DelegateCommand(AudioPlusTeacher1);
            CmdAudioAGroup2 = new DelegateCommand(AudioAGroup2);
            CmdAudioBGroup2 = new DelegateCommand(AudioBGroup2);
            CmdAudioPcGroup2 = new DelegateCommand(AudioPcGroup2);
            CmdAudioDGroup2 = new DelegateCommand(AudioDGroup2);
            CmdAudioPlusTeacherGroup2 = new DelegateCommand(AudioPlusTeacherGroup2);
            CmdAudioSwitch = new DelegateCommand(AudioSwitch);
            CmdTeacherHelp = new DelegateCommand(TeacherHelpToggle);
            CmdRemoveLectorFromConvo = new DelegateCommand(RemoveLectorFromConvo);
            CmdOrganizeClass = new DelegateCommand(OrganizeClass);
            CmdOpenGroupList = new DelegateCommand(OpenGroupList);
            CmdToggleMicInSelfPcMode = new DelegateCommand(ToggleMicInSelfPcMode);
        }

        #region command callbacks

        public DelegateCommand CmdAudioAGroup1 { get; private set; }
        public DelegateCommand CmdAudioBGroup1 { get; private set; }
        public DelegateCommand CmdAudioPcGroup1 { get; private set; }
        public DelegateCommand CmdAudioDGroup1 { get; private set; }
        public DelegateCommand CmdAudioPlusTeacherGroup1 { get; private set; }

        public DelegateCommand CmdAudioAGroup2 { get; private set; }
        public DelegateCommand CmdAudioBGroup2 { get; private set; }
        public DelegateCommand CmdAudioPcGroup2 { get; private set; }
        public DelegateCommand CmdAudioDGroup2 { get; private set; }
        public DelegateCommand CmdAudioPlusTeacherGroup2 { get; private set; }

        public DelegateCommand CmdAudioSwitch { get; private set; }

        public DelegateCommand CmdTeacherHelp { get; private set; }

        public DelegateCommand CmdRemoveLectorFromConvo { get; private set; }

        public DelegateCommand CmdOrganizeClass { get; private set; }
        public DelegateCommand CmdOpenGroupList { get; private set; }
        public DelegateCommand CmdToggleMicInSelfPcMode { get; private set; }

        /// <summary>
        /// Raised by CheckAndHandlePcStateTransition after a mode change, only when the PC audio
        /// state has switched since the last check.
        /// </summary>
        public event Action PcAudioActivated;
        public event Action PcAudioDeactivated;

        /// <summary>
        /// Last PC audio state seen by CheckAndHandlePcStateTransition. It starts false and is
        /// written only there.
        /// </summary>
        private bool _wasPcActive;

        private void AudioAGroup1()
        {
            // Toggles AudioADevice in group 1. AudioA1Checked reads the outcome back through
            // IsAudioA1Sending.
            _transporter.ToggleAudio1(_transporter.AudioADevice);
            _transporter.Dump();
        }

        private void AudioBGroup1()
        {
            _transporter.ToggleAudio1(_transporter.AudioBDevice);
        }

        private void AudioPcGroup1()
        {
            _transporter.ToggleAudio1(_transporter.AudioPcDevice);
        }

        private void AudioDGroup1()
        {
            _transporter.ToggleAudio1(_transporter.AudioDDevice);
        }

        private void AudioPlusTeacher1()
        {
            _transporter.ToggleJoinTeacherWithAudio1();
        }

        private void AudioAGroup2()
        {
            // Group 2 counterpart of AudioAGroup1, going through ToggleAudio2 instead of
            // ToggleAudio1.
            _transporter.ToggleAudio2(_transporter.AudioADevice);
        }

        private void AudioBGroup2()
        {
            _transporter.ToggleAudio2(_transporter.AudioBDevice);
        }

        private void AudioPcGroup2()
        {
            _transporter.ToggleAudio2(_transporter.AudioPcDevice);
        }

        private void AudioDGroup2()
        {
            _transporter.ToggleAudio2(_transporter.AudioDDevice);
        }

        private void AudioPlusTeacherGroup2()
        {
            _transporter.ToggleJoinTeacherWithAudio2();
        }

        private void AudioSwitch()
        {
            _transporter.ToggleAudioSwitch();
        }

        private void TeacherHelpToggle()
        {
            _transporter.ToggleTeacherHelp();
        }

        private void RemoveLectorFromConvo()
        {
            // Toggles the teacher device inside the conversation. ConvoRemoveLectorChecked judges
            // the result by whether any student receives the teacher device.
            _transporter.ModeConvoToggleDevice(_transporter.TeacherDevice);
        }

        private void OrganizeClass()
        {
        }

        private void OpenGroupList()
        {
            // Only forwards the click to subscribers, so with none attached the command does
            // nothing.
            if (OpenGroupListClicked != null)
            {
                OpenGroupListClicked();
            }
        }

        private void ToggleMicInSelfPcMode()
        {
            _transporter.ToggleMicInSelfPcMode();
        }

        public event Action OpenGroupListClicked;

        public DelegateCommand CmdLector { get; private set; }
        public DelegateCommand CmdAudioALector { get; private set; }
        public DelegateCommand CmdAudioBLector { get; private set; }
        public DelegateCommand CmdAudioPcLector { get; private set; }
        public DelegateCommand CmdAudioDLector { get; private set; }
        public DelegateCommand CmdMirrorLectorAudio { get; private set; }

        private void Lector()
        {
            _transporter.ToggleLector();
        }

        private void LectorListenA()
        {
            _transporter.ToggleTeacherAudioListening(_transporter.AudioADevice);
        }

        private void LectorListenB()
        {
            _transporter.ToggleTeacherAudioListening(_transporter.AudioBDevice);
        }

        private void LectorListenC()
        {
            _transporter.ToggleTeacherAudioListening(_transporter.AudioPcDevice);
        }

        private void LectorListenD()
        {
            _transporter.ToggleTeacherAudioListening(_transporter.AudioDDevice);
        }

        private void LectorMirrorToggle()
        {
            // Reads the current mirroring flag and writes its inverse, so two clicks restore the
            // starting state.
            _transporter.SetTeacherMirroring(!_transporter.GetTeacherMirroring());
        }

        public DelegateCommand CmdConvo { get; private set; }

        private void Convo()
        {
            // Chooses the sub-panel before the transporter calls and without calling Refresh. If
            // those calls raise ModeChanged, Refresh recomputes the panel from the mode, and Convo
            // maps to the same ConversationOptions.
            VisibleSubTaskPanel = VisibleSubTaskPanel.ConversationOptions;

            // Order here is Clear, then ModeConvo, then the teacher toggle, so the toggle acts
            // after the conversation mode has been set.
            _transporter.Clear();
            _transporter.ModeConvo();
            _transporter.ModeConvoToggleDevice(_transporter.TeacherDevice);
        }

        public DelegateCommand CmdMasterRecord { get; private set; }

        private void MasterRecord()
        {
            _transporter.ToggleMasterRecord();
        }

        public DelegateCommand CmdReset { get; private set; }

        private void Reset()
        {
            // Returns the transporter to Default mode, which UpdateSubTaskPanel maps to
            // InitialFunctions.
            _transporter.ModeDefault();
        }

        public DelegateCommand CmdReadTest { get; private set; }
        public DelegateCommand CmdReadAll { get; private set; }
        public DelegateCommand CmdReadOne { get; private set; }

        private void ReadTest()
        {
            // Does not call Clear first, unlike ReadAll and ReadOne.
            _transporter.ToggleReadingAllTest();
        }

        private void ReadAll()
        {
            // Clear runs before the mode switch in both ReadAll and ReadOne.
            _transporter.Clear();
            _transporter.ModeReadingAll();
        }

        private void ReadOne()
        {
            _transporter.Clear();
            _transporter.ModeReading(_transporter.TeacherDevice);
        }

        public DelegateCommand CmdG2Opts { get; private set; }
        public DelegateCommand CmdG3Opts { get; private set; }
        public DelegateCommand CmdG4Opts { get; private set; }
        public DelegateCommand CmdGmOpts { get; private set; }

        public DelegateCommand CmdGroupAdjacent { get; private set; }
        public DelegateCommand CmdGroupAlternant { get; private set; }
        public DelegateCommand CmdGroupRandom { get; private set; }
        public DelegateCommand CmdGroupNext { get; private set; }
        public DelegateCommand CmdGroupsTest { get; private set; }
        public DelegateCommand CmdModeSelfPc { get; private set; }

        private void G2Opts()
        {
            // Only records the size and refreshes; no transporter call happens until
            // GroupAdjacent, GroupAlternant or GroupRandom runs. Because _groupSize is now above
            // 0, Refresh shows GroupSelection whatever the mode is.
            _groupSize = 2;
            Refresh();
        }

        private void G3Opts()
        {
            _groupSize = 3;
            Refresh();
        }

        private void G4Opts()
        {
            _groupSize = 4;
            Refresh();
        }

        private void GmOpts()
        {
            // Unlike G2Opts to G4Opts, this switches the transporter mode at once. _groupSize is
            // left as it is, and UpdateSubTaskPanel tests it first, so GroupManualSelection
            // appears here only if no size is pending.
            _transporter.ModeManualGroups();
            Refresh();
        }

        private void GroupAdjacent()
        {
            // Copies the pending size. Valid values are 1 to 4, and 0 (none chosen, or reset by a
            // mode change) throws. For example, after G3Opts the size is 3 and
            // ModeAdjacentGroups(3) runs.
            int size = _groupSize;
            if (size < 1 || size > 4)
                throw new Exception("wrong group size");
            // Clear runs only after the size has passed the check, so a rejected size leaves the
            // transporter untouched.
            _transporter.Clear();
            _transporter.ModeAdjacentGroups(size);
        }

        private void GroupAlternant()
        {
            // Same check and order as GroupAdjacent; only the grouping call differs.
            int size = _groupSize;
            if (size < 1 || size > 4)
                throw new Exception("wrong group size");
            _transporter.Clear();
            _transporter.ModeAlternantGroups(size);
        }

        private void GroupRandom()
        {
            // Same check and order as GroupAdjacent, ending in ModeRandomGroups.
            int size = _groupSize;
            if (size < 1 || size > 4)
                throw new Exception("wrong group size");
            _transporter.Clear();
            _transporter.ModeRandomGroups(size);
        }

        private void GroupNext()
        {
            // Advances the manual grouping and does not read _groupSize.
            _transporter.ModeManualNextGroupClick();
        }

        private void GroupsTest()
        {
            // GroupsTestChecked and GroupsTestEnabled read the result back from the transporter.
            _transporter.ToggleGroupsTest();
        }

        private void ModeSelfPc()
        {
            // Once DeviceMode is SelfPc, SelfPcActive turns true and UpdateSubTaskPanel maps that
            // mode to SelfPcFunctions.
            _transporter.ModeSelfPc();
        }

        #endregion

        #region refresh logic

        /// <summary>
        /// The sub-panel is chosen first, so the bindings raised next read it. LayoutStateChanged is
        /// raised last, so its handlers read the final VisibleSubTaskPanel.
        /// </summary>
        public void Refresh()
        {
            UpdateSubTaskPanel();
            UpdateBindings();
            OnLayoutChanged(new EventArgs());
        }

        private void UpdateSubTaskPanel()
        {
            // A pending group size wins over every mode, so after G3Opts in Groups mode the panel
            // is GroupSelection, not GroupOptions. The mode tests follow in order, and the first
            // match returns.
            if (_groupSize > 0)
            {
                VisibleSubTaskPanel = VisibleSubTaskPanel.GroupSelection;
                return;
            }

            if (_transporter.DeviceMode == Mode.GroupsManual)
            {
                VisibleSubTaskPanel = VisibleSubTaskPanel.GroupManualSelection;
                return;
            }

            if (_transporter.DeviceMode == Mode.Groups)
            {
                VisibleSubTaskPanel = VisibleSubTaskPanel.GroupOptions;
                return;
            }

            // Both reading-all variants share one sub-panel.
            if (_transporter.DeviceMode == Mode.ReadingAll || _transporter.DeviceMode == Mode.ReadingAllTest)
            {
                VisibleSubTaskPanel = VisibleSubTaskPanel.ReadingAllOptions;
                return;
            }

            if (_transporter.DeviceMode == Mode.Convo)
            {
                VisibleSubTaskPanel = VisibleSubTaskPanel.ConversationOptions;
                return;
            }

            if (_transporter.DeviceMode == Mode.Default)
            {
                VisibleSubTaskPanel = VisibleSubTaskPanel.InitialFunctions;
                return;
            }

            if (_transporter.DeviceMode == Mode.Lector)
            {
                VisibleSubTaskPanel = VisibleSubTaskPanel.LectureModeFunctions;
                return;
            }

            if (_transporter.DeviceMode == Mode.SelfPc)
            {
                VisibleSubTaskPanel = VisibleSubTaskPanel.SelfPcFunctions;
                return;
            }

            // Reached for any mode not matched above, Mode.Reading among them, which is the mode
            // ReadOneChecked looks for.
            VisibleSubTaskPanel = VisibleSubTaskPanel.None;
        }

        private void UpdateBindings()
        {
            // Names are plain strings, so each must match a property name exactly. Only the
            // properties listed here are raised by Refresh; Group2Checked and MasterRecordChecked,
            // for example, are not among them.
            OnPropertyChanged("DeviceMode");
            OnPropertyChanged("ReadingAllOptionsVisibility");
            OnPropertyChanged("GroupOptionsVisibility");
            OnPropertyChanged("ListenAChecked");
            OnPropertyChanged("ListenBChecked");
            OnPropertyChanged("ListenCChecked");
            OnPropertyChanged("ListenDChecked");
            OnPropertyChanged("IsLectorModeEnabled");
            OnPropertyChanged("AudioPanel1Visibility");
            OnPropertyChanged("AudioPanel2Visibility");
            OnPropertyChanged("AudioA1Checked");
            OnPropertyChanged("AudioB1Checked");
            OnPropertyChanged("AudioC1Checked");
            OnPropertyChanged("AudioD1Checked");
            OnPropertyChanged("Audio1PlusTeacherChecked");
            OnPropertyChanged("IsJoinTeacherWithAudio1Enabled");

            OnPropertyChanged("AudioA2Checked");
            OnPropertyChanged("AudioB2Checked");
            OnPropertyChanged("AudioC2Checked");
            OnPropertyChanged("AudioD2Checked");
            OnPropertyChanged("Audio2PlusTeacherChecked");
            OnPropertyChanged("IsJoinTeacherWithAudio2Enabled");

            OnPropertyChanged("AudioSwitchEnabled");
            OnPropertyChanged("AudioSwitchChecked");
        }

        #endregion

        private void transporter_ModeChanged(object sender, TransportEventArgs e)
        {
            // Reset before Refresh so UpdateSubTaskPanel chooses the sub-panel from the new mode
            // instead of GroupSelection. A later GroupAdjacent, GroupAlternant or GroupRandom then
            // needs a new G2Opts, G3Opts or G4Opts first.
            _groupSize = 0;
            Refresh();
            // Runs after Refresh, so PcAudioActivated and PcAudioDeactivated handlers see the
            // updated bindings and layout.
            CheckAndHandlePcStateTransition();
        }

        /// <summary>
        /// Raises an event only when the PC audio state differs from the last one seen here, so
        /// repeated mode changes with PC audio still on raise nothing more. _wasPcActive starts
        /// false, so the first mode change with PC audio active raises PcAudioActivated.
        /// </summary>
        private void CheckAndHandlePcStateTransition()
        {
            bool activeNow = _transporter.IsPcAudioDeviceActive();
            // Example: a stored false and a current true raise PcAudioActivated. A second true
            // raises nothing, and a later false raises PcAudioDeactivated.
            if (_wasPcActive != activeNow)
            {
                if (activeNow)
                {
                    PcAudioActivated?.Invoke();
                }
                else
                {
                    PcAudioDeactivated?.Invoke();
                }
                // Written only when the state changed, so the stored value always matches the last
                // event raised.
                _wasPcActive = activeNow;
            }
        }
    }
}
