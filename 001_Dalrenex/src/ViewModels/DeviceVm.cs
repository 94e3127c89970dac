/*
 * View model for one student device. It holds the Device fetched from the transporter by id, turns
 * user commands into transporter calls, and derives status flags, menus and volume text for
 * binding. It listens to two sources: a transporter mode change makes it re-fetch its Device by
 * _id and raise change for all properties, and button events from the shared UserInterfaceManager
 * set the calling state, which drives the device LED. Most commands do nothing while the device is
 * disabled, and the menu offered depends on the transporter's current mode and on the calling
 * state.
 */
using System.Collections.Generic;
using Dalrenex.Backend;
using Dalrenex.Commands;
using Dalrenex.Transport;

namespace Dalrenex.ViewModels
{
    public class DeviceVm : ViewModelBase
    {
        private bool _isStudentCalling;
        private readonly UserInterfaceManager _studentUiManager;
        private readonly Transporter _transporter;
        /// <summary>
        /// Copied from the device at construction and used by Refresh and DisableToggle to look the
        /// device up again, because Device itself may be replaced.
        /// </summary>
        private readonly int _id = -1;
        /// <summary>
        /// Visibility strings for the two views that ToggleVolume swaps; the device view starts
        /// visible and the volume view collapsed.
        /// </summary>
        private string _bndVolumeVisibility = "Collapsed";
        private string _bndDeviceVisibility = "Visible";
        private DelegateCommand _cmdVolumeUp;
        private DelegateCommand _cmdVolumeDown;
        private bool _volumeMode;

        public DeviceVm(Device device, Transporter transporter)
        {
            _id = device.Id;
            Device = device;
            if (Device == null)
            {
                throw new System.Exception("device instance didn't set");
            }
            _transporter = transporter;
            // A mode change from the transporter triggers Refresh, which replaces Device with the
            // transporter's current instance for _id.
            _transporter.ModeChanged += transporter_ModeChanged;
            InitCommands();
            // Set only after the commands exist, because the setter raises change notification for
            // all properties.
            VolumeMode = false;

            _studentUiManager = UserInterfaceManager.Instance;
            // A button press on the shared manager can only raise the calling flag; see
            // Instance_ButtonChanged.
            _studentUiManager.ButtonChanged += Instance_ButtonChanged;
        }
        
        public bool IsStudentCalling
        {
            get { return _isStudentCalling; }
            set
            {
                // An unchanged value or a disabled device is ignored, so a disabled device's flag
                // and LED stay as they are.
                if (_isStudentCalling == value || !IsEnabled())
                {
                    return;
                }
                _isStudentCalling = value;
                // The LED mirrors the flag, addressed by the device id: false switches it off and
                // true switches it on.
                if (!value)
                {
                    _studentUiManager.SetLedState(Device.Id, LedState.Off);
                }
                else
                {
                    _studentUiManager.SetLedState(Device.Id, LedState.On);
                }
                OnPropertyChanged("IsStudentCalling");
            }
        }

        private void Instance_ButtonChanged(int deviceId, bool buttonActive)
        {
            // Only a press on this device's id sets the flag. A release never clears it; clearing
            // happens in ClickCallingStudent.
            if (buttonActive && deviceId == Device.Id)
            {
                IsStudentCalling = true;
            }
        }

        private void transporter_ModeChanged(object sender, TransportEventArgs e)
        {
            Refresh();
        }

        public DelegateCommand CmdVolumeUp
        {
            get
            {
                // Created lazily on first read and reused afterwards, unlike the commands built in
                // InitCommands.
                if (_cmdVolumeUp == null)
                {
                    _cmdVolumeUp = new DelegateCommand(VolumeUp);
                }
                return _cmdVolumeUp;
            }
        }

        private void VolumeUp()
        {
            if (Device == null)
            {
                return;
            }
            // Adds one to the offset. The limits -4 and 4 are only published to the view through
            // BndMinVolume and BndMaxVolume. Bindings are refreshed before the transporter is
            // kicked.
            Device.PhoneVolumeOffset = Device.PhoneVolumeOffset + 1;
            UpdateBindings();
            _transporter.Kick();
        }

        public DelegateCommand CmdVolumeDown
        {
            get
            {
                if (_cmdVolumeDown == null)
                {
                    _cmdVolumeDown = new DelegateCommand(VolumeDown);
                }
                return _cmdVolumeDown;
            }
        }

        private void VolumeDown()
        {
            if (Device == null)
            {
                return;
            }
            // Mirror of VolumeUp: subtracts one, refreshes bindings, then calls Kick on the
            // transporter.
            Device.PhoneVolumeOffset = Device.PhoneVolumeOffset - 1;
            UpdateBindings();
            _transporter.Kick();
        }
        
        public string BndVolumeVisibility
        {
            get { return _bndVolumeVisibility; }
        }

        public string BndDeviceVisibility
        {
            get { return _bndDeviceVisibility; }
        }
        
        public string BndVolumeText
        {
            get
            {
                 // The custom format has positive, negative and zero sections: 3 gives "+3", -2
                 // gives "-2" and 0 gives "0".
                 return Device.PhoneVolumeOffset.ToString("+#;-#;0");
            }
        }

        public int BndVolume
        {
            get
            {
                return Device.PhoneVolumeOffset;
            }
        }

        public int BndMaxVolume
        {
            // Fixed upper bound exposed for binding, paired with BndMinVolume at -4.
            get { return 4; }
        }

        public int BndMinVolume
        {
            get { return -4; }
        }

        public int Id
        {
            get { return _id; }
        }

        public int StationId
        {
            get { return Id; }
        }

        public Device Device { get; set; }

        public DeviceStatusFlags StatusFlags
        {
            get
            {
                // Flags start at Default and are ORed together; later blocks can add bits set
                // earlier or remove them.
                var flags = DeviceStatusFlags.Default;

                if (IsStudentCalling)
                {
                    flags |= DeviceStatusFlags.Warning;
                }

                // The teacher relation is exclusive: wired wins over linked or listening, which
                // wins over speaking, so this chain sets at most one of TeacherWire, TeacherLink
                // and Speak.
                if (Device.IsWired(_transporter.TeacherDevice))
                {
                    flags |= DeviceStatusFlags.TeacherWire;
                }
                else if (Device.IsLinked(_transporter.TeacherDevice) || Device.IsListeningTeacher(_transporter.TeacherDevice))
                {
                    flags |= DeviceStatusFlags.TeacherLink;
                }
                else if (Device.IsSending() && _transporter.TeacherDevice.Receiving.Contains(Device.Sending))
                {
                    // Speak is chosen only when this device sends and the teacher's receive set
                    // contains its send channel.
                    flags |= DeviceStatusFlags.Speak;
                }

                // Each audio flag is set when this device's receive set contains that source's
                // send channel, so several can be set at once.
                if (Device.Receiving.Contains(_transporter.AudioADevice.Sending))
                {
                    flags |= DeviceStatusFlags.AudioA;
                }
                if (Device.Receiving.Contains(_transporter.AudioBDevice.Sending))
                {
                    flags |= DeviceStatusFlags.AudioB;
                }
                if (Device.Receiving.Contains(_transporter.AudioPcDevice.Sending))
                {
                    flags |= DeviceStatusFlags.AudioC;
                }
                if (Device.Receiving.Contains(_transporter.AudioDDevice.Sending))
                {
                    flags |= DeviceStatusFlags.AudioD;
                }
                // Recording state comes from the transporter, not from the device.
                if (_transporter.IsRecorded(Device))
                {
                    flags |= DeviceStatusFlags.Recording;
                }
                // In Reading mode the transporter's own wired test decides. A wired device gets
                // Reading and loses any TeacherLink set above; for example, a device that is both
                // linked to the teacher and transporter-wired ends with Reading but no
                // TeacherLink.
                if (_transporter.DeviceMode == Mode.Reading)
                {
                    if (_transporter.IsWired(Device))
                    {
                        flags |= DeviceStatusFlags.Reading;
                        flags &= ~DeviceStatusFlags.TeacherLink;
                    }
                    else if (_transporter.IsLinked(Device))
                    {
                        // Otherwise a transporter-linked device gets TeacherLink, even if the
                        // device-level checks above did not set it.
                        flags |= DeviceStatusFlags.TeacherLink;
                    }
                }
                if (_transporter.DeviceMode == Mode.ReadingAll || _transporter.DeviceMode == Mode.ReadingAllTest)
                {
                    // Both read-all modes mark the device as Reading, whatever its wiring or
                    // links.
                    flags |= DeviceStatusFlags.Reading;
                }
                if (_transporter.DeviceMode == Mode.Convo)
                {
                    // In Convo mode a sending device that is linked to the teacher also gets
                    // TeacherLink.
                    if (Device.IsSending())
                    {
                        if (Device.IsLinked(_transporter.TeacherDevice))
                        {
                            flags |= DeviceStatusFlags.TeacherLink;
                        }
                    }
                }

                return flags;
            }
        }
        public int GroupKind
        {
            get
            {
                // The group kind is computed by the transporter for this device.
                return _transporter.GetGroupKindForDevice(Device);
            }
        }

        public void UpdateBindings()
        {
            // An empty property name asks bindings to re-read every property of this view model.
            OnPropertyChanged(string.Empty);
        }

        public bool ToggleVolume()
        {
            // Swaps the two views. It returns true when switching back to the device view and
            // false when switching to the volume view.
            if (_bndDeviceVisibility == "Collapsed")
            {
                _bndDeviceVisibility = "Visible";
                _bndVolumeVisibility = "Collapsed";
                UpdateBindings();
                return true;
            }
            _bndDeviceVisibility = "Collapsed";
            _bndVolumeVisibility = "Visible";
            UpdateBindings();
            return false;
        }

        public void Refresh()
        {
            if (_transporter == null)
            {
                return;
            }
            // Device is replaced by the transporter's current instance for _id, so a Device
            // reference held elsewhere may be stale after a mode change.
            Device = _transporter.GetDeviceById(_id);
            UpdateBindings();
        }

        public bool HasVoice()
        {
            // A device has voice only when it is enabled and currently sending.
            if (!IsEnabled())
            {
                return false;
            }
            if (!Device.IsSending())
            {
                return false;
            }
            return true;
        }

        public bool IsEnabled()
        {
            return Device.Enabled;
        }

        public void VoiceToggle()
        {
            // Like most toggles here, this does nothing for a disabled device.
            if (!IsEnabled()) return;
            _transporter.VoiceToggle(Device);
        }

        public void WireToggle()
        {
            if (!IsEnabled()) return;
            _transporter.WireToggle(Device);
        }

        public void ReadingAllFunctionToggle()
        {
            // No enabled check here; the reading, read-all, convo and manual choice actions pass
            // the device on whatever its state.
            _transporter.ReadingAllFunctionToggle(Device);
        }

        /// <summary>
        /// IsWired, IsLinked, IsGroupWired and IsGroupLinked supply the Checked marks of the
        /// Groups-mode menu.
        /// </summary>
        private bool IsWired()
        {
            return _transporter.IsWiredOnly(Device);
        }

        public void WireSpeakersToggle()
        {
            if (!IsEnabled()) return;
            // Speaker wiring is toggled on the transporter as a whole; the device only gates the
            // call by its enabled state.
            _transporter.WireSpeakersToggle();
        }

        private bool AreSpeakersWired()
        {
            return _transporter.AreSpeakersWired();
        }

        public void WireGroupToggle()
        {
            if (!IsEnabled()) return;
            // Group actions pass only this device's GroupId to the transporter.
            _transporter.WireGroupToggle(Device.GroupId);
        }

        private bool IsGroupWired()
        {
            return _transporter.IsGroupWired(Device.GroupId);
        }

        public void LinkToggle()
        {
            if (!IsEnabled()) return;
            _transporter.LinkToggle(Device);
        }

        private bool IsLinked()
        {
            return _transporter.IsLinkedOnly(Device);
        }

        public void LinkSpeakersToggle()
        {
            if (!IsEnabled()) return;
            _transporter.LinkSpeakersToggle();
        }

        private bool AreSpeakersLinked()
        {
            return _transporter.AreSpeakersLinked();
        }

        public void LinkGroupToggle()
        {
            if (!IsEnabled()) return;
            _transporter.LinkGroupToggle(Device.GroupId);
        }

        private bool IsGroupLinked()
        {
            return _transporter.IsGroupLinked(Device.GroupId);
        }

        public void DisableToggle()
        {
            // Uses _id and skips the enabled check, so a disabled device can be reconnected from
            // the Default menu.
            _transporter.DisableToggle(_id);
        }

        public void Disable()
        {
            _transporter.DisableDevice(Device);
        }

        public void Enable()
        {
            _transporter.EnableDevice(Device);
        }

        public void RecordGroupToggle()
        {
            if (!IsEnabled()) return;
            // Recording is toggled by group id, like the other group actions.
            _transporter.RecordGroupToggle(Device.GroupId);
        }

        public void ReadingOneToggle()
        {
            _transporter.ReaderToggle(Device);
        }

        public void ConvoToggleDevice()
        {
            _transporter.ModeConvoToggleDevice(Device);
        }

        public void ChooseManual()
        {
            _transporter.ModeManualDeviceClick(Device);
        }

        public void ClickCallingStudent()
        {
            // Acts only while the flag is set. It clears the flag first, which turns the LED off
            // when the device is enabled, and then links the device to the teacher.
            if (IsStudentCalling)
            {
                IsStudentCalling = false;
                _transporter.LinkDeviceToTeacher(Device);
            }
        }

        private void InitCommands()
        {
            // Built eagerly in the constructor. Each command wraps the matching public method, so
            // the enabled checks live in those methods.
            CmdWireToggle = new DelegateCommand(WireToggle);
            CmdWireGroupToggle = new DelegateCommand(WireGroupToggle);
            CmdWireSpeakersToggle = new DelegateCommand(WireSpeakersToggle);
            CmdLinkToggle = new DelegateCommand(LinkToggle);
            CmdLinkGroupToggle = new DelegateCommand(LinkGroupToggle);
            CmdLinkSpeakersToggle = new DelegateCommand(LinkSpeakersToggle);
            CmdRecordGroupToggle = new DelegateCommand(RecordGroupToggle);
            CmdDisableToggle = new DelegateCommand(DisableToggle);
            CmdDisable = new DelegateCommand(Disable);
            CmdEnable = new DelegateCommand(Enable);
            CmdVoiceToggle = new DelegateCommand(VoiceToggle);
            CmdReadingOneToggle = new DelegateCommand(ReadingOneToggle);
            CmdConvoToggleDevice = new DelegateCommand(ConvoToggleDevice);
            CmdReadingAllFunctionToggle = new DelegateCommand(ReadingAllFunctionToggle);
            CmdChooseManual = new DelegateCommand(ChooseManual);
            CmdClickCallingStudent = new DelegateCommand(ClickCallingStudent);
        }

        public DelegateCommand CmdReadingOneToggle { get; private set; }
        public DelegateCommand CmdVoiceToggle { get; private set; }
        public DelegateCommand CmdWireSpeakersToggle { get; private set; }
        public DelegateCommand CmdWireToggle { get; private set; }
        public DelegateCommand CmdWireGroupToggle { get; private set; }
        public DelegateCommand CmdLinkSpeakersToggle { get; private set; }
        public DelegateCommand CmdLinkToggle { get; private set; }
        public DelegateCommand CmdLinkGroupToggle { get; private set; }
        public DelegateCommand CmdDisableToggle { get; private set; }
        public DelegateCommand CmdReadingAllFunctionToggle { get; private set; }
        public DelegateCommand CmdDisable { get; private set; }
        public DelegateCommand CmdEnable { get; private set; }
        public DelegateCommand CmdRecordGroupToggle { get; private set; }
        public DelegateCommand CmdConvoToggleDevice { get; private set; }
        public DelegateCommand CmdChooseManual { get; private set; }
        public DelegateCommand CmdClickCallingStudent { get; private set; }

        public List<MenuItemVm> MenuItems
        {
            get
            {
                // A disabled device gets no menu outside Default mode; in Default mode it still
                // gets Connect so it can be re-enabled.
                if (!IsEnabled() && _transporter.DeviceMode != Mode.Default)
                {
                    return null;
                }
                // A calling student overrides the mode menu with a single untitled item that
                // answers the call.
                if (IsStudentCalling)
                {
                    return GetMenuItemsForCallingStudent();
                }
                switch (_transporter.DeviceMode)
                {
                    case Mode.Default:
                        return GetMenuItemsForModeDefault();
                    case Mode.Groups:
                        return GetMenuItemsForModeGroups();
                    case Mode.GroupsManual:
                        return GetMenuItemsForModeGroupsManual();
                    case Mode.Reading:
                        return GetMenuItemsForModeReading();
                    case Mode.ReadingAll:
                    case Mode.ReadingAllTest:
                        return GetMenuItemsForModeReadingAll();
                    case Mode.Convo:
                        return GetMenuItemsForModeConv();
                }
                // Modes not listed above yield no menu.
                return null;
            }
        }

        public bool IsVisible
        {
            get
            {
                // In Default mode every device is shown; in other modes only enabled ones are.
                return (_transporter.DeviceMode == Mode.Default) || (IsEnabled());
            }
        }

        private List<MenuItemVm> GetMenuItemsForCallingStudent()
        {
            return new List<MenuItemVm>
            {
                new MenuItemVm("", CmdClickCallingStudent)
            };
        }

        private List<MenuItemVm> GetMenuItemsForModeDefault()
        {
            List<MenuItemVm> menuItems = new List<MenuItemVm>();
            if (IsEnabled())
            {
                // One command backs both labels, and the text reflects the state that
                // CmdDisableToggle will flip.
                menuItems.Add(new MenuItemVm("txtMenuDisconnect", CmdDisableToggle));
            }
            else
            {
                menuItems.Add(new MenuItemVm("txtMenuConnect", CmdDisableToggle));
            }
            return menuItems;
        }

        private List<MenuItemVm> GetMenuItemsForModeGroups()
        {
            // The join and listen menu appears only when the audio switch is disabled or its mode
            // is off; otherwise there is no menu.
            if (!_transporter.IsAudioSwitchEnabled() || !_transporter.GetAudioSwitchMode())
            {
                // The Checked marks come from the transporter's current wired and linked state for
                // this device or its group.
                return new List<MenuItemVm>
                {
                    new MenuItemVm("txtMenuJoinGroup", CmdLinkGroupToggle, IsGroupLinked()),
                    new MenuItemVm("txtMenuJoin", CmdLinkToggle, IsLinked()),
                    new MenuItemVm("txtMenuListenGroup", CmdWireGroupToggle, IsGroupWired()),
                    new MenuItemVm("txtMenuListen", CmdWireToggle, IsWired())
                };
            }
            return null;
        }

        private List<MenuItemVm> GetMenuItemsForModeGroupsManual()
        {
            // Manual group mode offers one item that passes the click to the transporter's manual
            // handler.
            return new List<MenuItemVm>
            {
                new MenuItemVm("txtMenuJoinGroup", CmdChooseManual)
            };
        }

        private List<MenuItemVm> GetMenuItemsForModeReading()
        {
            return new List<MenuItemVm>
            {
                new MenuItemVm("txtMenuRead", CmdReadingOneToggle)
            };
        }

        private List<MenuItemVm> GetMenuItemsForModeReadingAll()
        {
            // Both read-all modes offer one listen item routed to ReadingAllFunctionToggle.
            return new List<MenuItemVm>
            {
                new MenuItemVm("txtMenuListen", CmdReadingAllFunctionToggle)
            };
        }

        private List<MenuItemVm> GetMenuItemsForModeConv()
        {
            return new List<MenuItemVm>
            {
                new MenuItemVm("txtMenuJoin", CmdConvoToggleDevice)
            };
        }

        public bool VolumeMode
        {
            get { return _volumeMode; }
            set
            {
                // Any assignment, even of the same value, raises change for all properties.
                _volumeMode = value;
                OnPropertyChanged(string.Empty);
            }
        }
    }
}
