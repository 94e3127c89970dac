/*
 * Main window that connects to a bank of student devices through a Transporter and shows one panel
 * per student device, plus side and bottom control panels. Startup runs from the Shown event. It
 * sets up logging and settings, then picks an application mode from the licence check, the demo
 * setting and a hardware connection attempt, using a dummy driver whenever no real one is kept. It
 * then builds MainVm, the user panels and the task panel, shows mode-specific messages, lets the
 * user pick a group, and starts the status timer. View-model changes are marshalled onto the UI
 * thread to refresh the controls. The right and bottom panels slide in near the window edges and
 * hide again unless pinned, and their pinned state is saved on close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using BelvoNor.ContextMenu;
using Dalrenex.Backend;
using Dalrenex.Mockery;
using Dalrenex.Models;
using BelvoNor.Controls;
using Dalrenex.Protection;
using Dalrenex.Transport;
using Dalrenex.ViewModels;
using DatabaseTest;
using System.ComponentModel;
using System.IO;
using Dalrenex.Utils;
using BelvoNor.Lang;
using Dalrenex.Logic;
using Dalrenex.Protection.Modules;
using BelvoNor.Utils;

namespace BelvoNor
{
    public class MainForm : BaseForm
    {
        /// <summary>
        /// Kept so settingsButton_Click can refuse to open a second settings dialog while this one
        /// still has a window handle.
        /// </summary>
        SettingForm _settingForm = null;
        Transporter _transporter;
        public MainVm ViewModel;
        /// <summary>
        /// Filled by InitUserPanels in device order, so index i matches DeviceVmCollection[i] and,
        /// in ShowUserDbDialog, StudentList[i].
        /// </summary>
        List<UserPanel> _userPanels;
        TaskPanel _taskPanel;
        /// <summary>
        /// One popup instance shared by every user panel; ShowMenu swaps its button list before
        /// each display.
        /// </summary>
        private PopupMenu _menu;

        static ILog _log = LogManager.GetLogger("MainForm");

        /// <summary>
        /// Only the designer controls are built here; the engine, view model and panels are created
        /// later in MainForm_Shown, so ViewModel and _transporter are null until then.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the first ActiveDevices panels and hides the rest, disabling any hidden panel that
        /// is still enabled. The post-increment compares the old index, so with 8 panels and
        /// ActiveDevices = 5, panels 0–4 are shown and 5–7 are hidden.
        /// </summary>
        private void RefreshUserPanels()
        {
            int i = 0;
            int activeDevices = ViewModel.ActiveDevices;

            foreach (UserPanel panel in _userPanels)
            {
                if (i++ < activeDevices)
                {
                    panel.Visible = true;
                }
                else
                {
                    panel.Visible = false;
                    if (panel.ViewModel.IsEnabled())
                        panel.ViewModel.CmdDisable.Execute();
                }

                panel.RefreshState();
            }
        }

        /// <summary>
        /// Needs DeviceVmCollection to hold at least users entries, because it indexes it directly.
        /// Panel names use zero-based numbers after the localized "txtStudent" text. The
        /// class-logic factory runs only after every panel has been added to userBoard.
        /// </summary>
        private void InitUserPanels(int users)
        {
            bool smallUsers = MainSettings.Instance.SavedClassLayout.SmallMode;

            _userPanels = new List<UserPanel>();
            userBoard.MaxUsers = users;
            for (int i = 0; i < userBoard.MaxUsers; i++)
            {
                DeviceVm deviceVm = ViewModel.DeviceCollectionViewModel.DeviceVmCollection[i];
                var panel = new UserPanel(deviceVm, smallUsers);
                panel.Name = LangManager.GetText("txtStudent") + string.Format(" {0}", i);
                panel.TabStop = false;
                userBoard.AddUserPanel(panel);
                panel.UserImages = pupilImageList;
                panel.StatusImages = statusImageList;
                panel.Click += userPanel_Click;
                _userPanels.Add(panel);
                panel.RefreshState();
            }

            ShapeConfig.OrganizeClassLogicFactory.Construct(userBoard);
        }

        private void groupBoxUser_MouseDown(object sender, MouseEventArgs e)
        {
        }


        /// <summary>
        /// Creates _playbackMenu, which taskPanel_AudioActivating needs. It also restores the two
        /// pin buttons from the saved layout; SaveSettings writes them back on close.
        /// </summary>
        private void InitTaskPanel()
        {
            _taskPanel = new TaskPanel(ViewModel.taskPanelViewModel);
            _taskPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            _taskPanel.Dock = DockStyle.Fill;
            rightPanel.Controls.Add(_taskPanel);
            ViewModel.taskPanelViewModel.OpenGroupListClicked += taskPanelViewModel_OpenGroupListClicked;
            ViewModel.taskPanelViewModel.PcAudioActivated += taskPanel_AudioActivating;
            ViewModel.taskPanelViewModel.PcAudioDeactivated += taskPanel_AudioDeactivating;

            _playbackMenu = new PlaybackMenu(this);
            this.lockTaskPanelButton.Set = MainSettings.Instance.SavedClassLayout.TaskPanelDocked;
            this.lockBottomPanelButton.Set = MainSettings.Instance.SavedClassLayout.BottomPanelDocked;
        }

        private void InitToolTips()
        {
            // The tooltip object comes from the Di container; each text key is the control name
            // with a "txtToolTip_" prefix.
            var tooltip = Di.Resolve<BrinoriaTooltip>();
            tooltip.SetLocalizedTooltip(settingsButton, "txtToolTip_settingsButton");
            tooltip.SetLocalizedTooltip(voiceSettingsButton, "txtToolTip_voiceSettingsButton");
            tooltip.SetLocalizedTooltip(muteButton, "txtToolTip_muteButton");
            tooltip.SetLocalizedTooltip(volumeAllDownButton, "txtToolTip_volumeAllDownButton");
            tooltip.SetLocalizedTooltip(volumeAllUpButton, "txtToolTip_volumeAllUpButton");
            tooltip.SetLocalizedTooltip(exitButton, "txtToolTip_exitButton");
            tooltip.SetLocalizedTooltip(lockTaskPanelButton, "txtToolTip_lockTaskPanelButton");
            tooltip.SetLocalizedTooltip(lockBottomPanelButton, "txtToolTip_lockBottomPanelButton");
            tooltip.SetLocalizedTooltip(clearCallingStudentsButton, "txtToolTip_clearCallingStudentsButton");
        }

        private void taskPanel_AudioDeactivating()
        {
            // The form's window handle is passed to AudioKeys.Pause.
            AudioKeys.Pause(Handle);
        }

        private void taskPanel_AudioActivating()
        {
            // Nothing is shown when the task panel has no last-clicked control; otherwise the
            // playback menu opens 64 pixels to the right of that control's origin.
            if (_taskPanel.LastClickedControl != null)
            {
                _playbackMenu.Show(_taskPanel.LastClickedControl, 64, 0);
            }
        }

        private void taskPanelViewModel_OpenGroupListClicked()
        {
            ShowUserDbDialog();
        }


        /// <summary>
        /// Returns a connected Driver after logging its status, or disposes the Driver and returns
        /// null so GetMode can fall back to demo mode.
        /// </summary>
        IDriver TryConnect()
        {
            var driver = new Driver();
            if (driver.IsConnected)
            {
                _log.InfoFormat("Connected to device: SN: {0}, SoftwareRelease: {1}, SVN: {2}, Devices count: {3}",
                    driver.Status.SerialNumber,
                    driver.Status.SoftwareRelease,
                    driver.Status.SoftwareRevision,
                    driver.Status.ActiveDevices.Count
                    );

                return driver;
            }
            driver.Dispose();
            _log.Warn("Couldn't find the device, application will start in demo mode");

            return null;
        }

        /// <summary>
        /// Checks run in this order: the licence serial, then the DemoMode setting, then a real
        /// connection. Only the last one touches hardware. In every mode _transporter ends up
        /// built, with a DummyDriver standing in when no real driver is kept. InitApp relies on
        /// this.
        /// </summary>
        AppMode GetMode()
        {
            IDriver driver = null;
            AppMode mode;

            if (!Guard.CheckSerial())
            {
                mode = AppMode.WrongSerial;
            }
            else if (Properties.Settings.Default.DemoMode)
            {
                mode = AppMode.DemoMode;
            }
            else
            {
                driver = TryConnect();

                if (driver == null)
                {
                    mode = AppMode.DemoMode;
                }
                else
                {
                    if (!SerialNumber.Instance.CheckSerialNumberWithDevice(driver))
                    {
                        // The device serial is zero-padded to three digits, so serial 7 reads "…:
                        // D007". The driver is then disposed and demo mode is used.
                        string message = String.Format("{1}: D{0}", driver.Status.SerialNumber.ToString("000"), LangManager.GetText("txtWrongSerial"));
                        MessageBox.Show(message.ToString(), "brinoria D", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        mode = AppMode.DemoMode;
                        driver.Dispose();
                        driver = null;
                    }
                    else
                    {
                        mode = AppMode.Connected;
                    }
                }
            }

            if (driver == null)
            {
                driver = new DummyDriver(new DummyRecorder());
                SerialNumber.Instance.LoadForDemoMode();
            }

            // The transporter is sized by the licensed student device count, which comes either
            // from the real serial check or from LoadForDemoMode.
            int studentDevicesCount = SerialNumber.Instance.StudentDevicesCount;
            IMetadataProvider metadataProvider = Di.Resolve<IMetadataProvider>();
            _transporter = new Transporter(driver, studentDevicesCount, metadataProvider);

            return mode;
        }

        void InitializeEngine()
        {
            // The FilePath property is set before XmlConfigurator reads log4net.config, so an
            // appender in that config that refers to it picks up the app-data path.
            log4net.GlobalContext.Properties["FilePath"] = Path.Combine(PathManager.Instance.GetAppDataPath(), "log.txt");
            log4net.Config.XmlConfigurator.Configure(new FileInfo("log4net.config"));
            _log.Info("Program started:" + VersionHelper.GetAssemblyVersion());

            MainSettings.InitSettings();
            // Mode detection runs after settings are initialised and sets _transporter as a side
            // effect.
            _appMode = GetMode();
        }

        void LoadStaticText()
        {
            // Replaces the designer's placeholder group captions with localized text.
            this.groupBox7.Text = LangManager.GetText("groupSettings");
            this.mainVolumeGroupBox.Text = LangManager.GetText("groupVolume");
            this.groupBox2.Text = LangManager.GetText("groupTimer");
        }

        /// <summary>
        /// Numbers 0–31 map to one-based station labels, so 0 gives "Station 1" and 31 gives
        /// "Station 32". TeacherDeviceId gives the teacher label. Numbers above the teacher id up
        /// to AudioDeviceDid are counted from AudioDeviceAid, which itself gives 1. Any other
        /// number throws.
        /// </summary>
        public static string GetDeviceDescription(int deviceNumber)
        {
            if (deviceNumber <= 31)
            {
                return string.Format("{0} {1}", LangManager.GetText("txtStation"), deviceNumber + 1);
            }
            else if (deviceNumber == Device.TeacherDeviceId)
            {
                return LangManager.GetText("txtTeacher");
            }
            else if (deviceNumber > Device.TeacherDeviceId && deviceNumber <= Device.AudioDeviceDid)
            {
                return string.Format("{0} {1}", LangManager.GetText("txtAudioDevice"), deviceNumber - Device.AudioDeviceAid + 1);
            }

            throw new Exception(string.Format("Cannot create description for the device number {0}", deviceNumber));
        }

        /// <summary>
        /// Order matters here. InitializeEngine must run first to create _transporter. The view
        /// model must exist before the panels, which read its device and task-panel view models.
        /// Popups come last, after the UI is built.
        /// </summary>
        void InitApp()
        {
            LoadStaticText();
            InitializeEngine();
            if (_transporter == null)
                throw new Exception("transporter needs to be set");

            ViewModel = new MainVm(_transporter);
            _transporter.LoadVolume();
            ViewModel.PropertyChanged += mainViewModel_PropertyChanged;
            _menu = new PopupMenu();
            volumeAllIndicator.MaxValue = ViewModel.BndMaxVolume;

            // Both demo and wrong-serial modes reload the demo device count before the panels are
            // sized from it.
            if (_appMode != AppMode.Connected)
            {
                SerialNumber.Instance.LoadForDemoMode();
            }

            InitUserPanels(SerialNumber.Instance.StudentDevicesCount);
            InitTaskPanel();
            ViewModel.TaskPanelViewModel.CmdReset.Execute();
            InitToolTips();

            HandlePopups();
            
            SendStats();
           
        }

        /// <summary>
        /// Shows the startup message that matches _appMode; any other mode shows nothing.
        /// </summary>
        void HandlePopups()
        {
            switch (_appMode)
            {
                case AppMode.Connected: OnConnected(); break;
                case AppMode.WrongSerial: OnWrongSerial(); break;
                case AppMode.DemoMode: OnDemoMode(); break;
                default: break;
            }
        }
        /// <summary>
        /// An empty stored serial is reported as "demo", and the second argument is true only in
        /// Connected mode.
        /// </summary>
        void SendStats()
        {
            string sn = MainSettings.Instance.SerialNumber;
            if (sn == String.Empty) sn = "demo";
            StatManager.SendStats(sn, _appMode == AppMode.Connected);
        }

        /// <summary>
        /// A new TopMost form is passed as owner so the box appears above other windows at startup;
        /// it is disposed once the box closes.
        /// </summary>
        void OnDemoMode()
        {
            using (var owner = new Form() { TopMost = true })
                MessageBox.Show(owner, LangManager.GetText("txtNoDevice"), "brinoria D", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// After the licence message, the settings dialog opens through the same handler the
        /// settings button uses.
        /// </summary>
        void OnWrongSerial()
        {
            using (var owner = new Form() { TopMost = true })
                MessageBox.Show(owner, LangManager.GetText("txtNoLicenseKey"), "brinoria D", MessageBoxButtons.OK, MessageBoxIcon.Information);
            settingsButton_Click(this, new EventArgs());
        }

        /// <summary>
        /// Lists every licensed device the driver did not find, each followed by ", ". For example,
        /// missing 0 and 2 gives "Station 1, Station 3, ". Driver connect, disconnect and
        /// fatal-error events are subscribed only here, so only Connected mode reacts to them.
        /// </summary>
        void OnConnected()
        {
            var missingDevices = SerialNumber.Instance.GetMissingDevices(_transporter.BackendDriver);
            if (missingDevices.Count > 0)
            {
                var message = LangManager.GetText("txtNotAllDevicesDiscovered1") + Environment.NewLine;
                foreach (int number in missingDevices)
                {
                    message += GetDeviceDescription(number) + ", ";
                }
                message += Environment.NewLine + LangManager.GetText("txtNotAllDevicesDiscovered2");

                using (var owner = new Form() { TopMost = true })
                    MessageBox.Show(owner, message, "brinoria D", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            _transporter.BackendDriver.Disconnected += BackendDriver_Disconnected;
            _transporter.BackendDriver.Connected += BackendDriver_Connected;
            _transporter.BackendDriver.FatalError += BackendDriver_FatalError;

        }

        /// <summary>
        /// WRONG_STARTUP_SEQUENCE returns without any message or shutdown. Every other error type
        /// shows a message, sets _closing, disposes the backend driver and closes the form.
        /// </summary>
        private void BackendDriver_FatalError(object sender, FatalErrorEventArgs e)
        {
            switch (e.ErrorType)
            {
                case FatalErrorType.NoFreeSpace:
                    MessageBox.Show(LangManager.GetText("txtNoFreeSpace"), "brinoria D", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case FatalErrorType.WRONG_STARTUP_SEQUENCE:
                    return;
                default:
                    MessageBox.Show(LangManager.GetText("txtUnknownError"), "brinoria D", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
            }

            _closing = true;
            _transporter.BackendDriver.Dispose();
            Close();
        }

        private void BackendDriver_Connected(object sender, BackendEventArgs e)
        {
            MessageBox.Show(LangManager.GetText("txtDeviceConnected"), "brinoria D", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void BackendDriver_Disconnected(object sender, BackendEventArgs e)
        {
            MessageBox.Show(LangManager.GetText("txtDeviceDisconnected"), "brinoria D", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The view model may raise this off the UI thread, so the call re-enters itself through
        /// Invoke. The clear-calls button is updated on every change. An IsAnyStudentCalling change
        /// stops there, and any other property refreshes all panels and indicators.
        /// </summary>
        void mainViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new PropertyChangedEventHandler(mainViewModel_PropertyChanged), sender, e);
                return;
            }

            clearCallingStudentsButton.Enabled = ViewModel.DeviceCollectionViewModel.IsAnyStudentCalling;

            if ( e.PropertyName == "IsAnyStudentCalling")
            {
                return;
            }

            RefreshUserPanels();
            muteButton.Set = ViewModel.Mute;
            clearCallingStudentsButton.Visible = ViewModel.TeacherNotificationAvailable;
            volumeAllIndicator.Value = ViewModel.BndVolumeAll;
            timerClock.StartValue = ViewModel.TimerValue;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// If free space is short, _closing is set before Close so MainForm_Shown skips the group
        /// dialog and does not start the status timer.
        /// </summary>
        void OnFormLoaded()
        {
            if (!ViewModel.CheckFreeSpace())
            {
                MessageBox.Show(LangManager.GetText("txtNoFreeSpace"), "brinoria D", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _closing = true;
                Close();
            }

            statusLabel.Visible = Properties.Settings.Default.ShowRecordStatus;

            if (statusLabel.Visible)
            {
                _log.Debug("debug mode");
            }
        }

        /// <summary>
        /// Only applies a group when the dialog returns OK with a selection. Positions
        /// 1..studentDevices map to _userPanels[i-1] and StudentList[i-1], so both need at least
        /// studentDevices entries. An empty student disables its panel; any other student enables
        /// it.
        /// </summary>
        void ShowUserDbDialog()
        {
            int studentDevices = SerialNumber.Instance.StudentDevicesCount;

            _log.DebugFormat("Showing UserDbDialog for devices: {0}", studentDevices);
            ChooseGroupForm selectFrm = new ChooseGroupForm(studentDevices);
            DialogResult result = selectFrm.ShowDialog(this);

            if (result == DialogResult.OK && selectFrm.GetSelectedGroup() != null)
            {
                IClassLogic classLogic = Di.Resolve<IClassLogic>();

                classLogic.SelectedGroup = selectFrm.GetSelectedGroup().GroupObject;

                for (int i = 1; i <= studentDevices; ++i)
                {
                    UserPanel panel = _userPanels[i - 1];
                    StudentModel student = new StudentModel(classLogic.StudentList[i-1]);

                    if (student.Empty)
                    {
                        panel.ViewModel.Disable();
                    }
                    else
                    {
                        panel.ViewModel.Enable();
                    }

                    panel.Student = student;

                    panel.RefreshState();
                }
            }
            selectFrm.Dispose();
        }

        /// <summary>
        /// While the teacher calling link is active, clicking a panel whose student is not calling
        /// only restores the state from before the link and releases the mode-changed event.
        /// Otherwise a null or empty menu does nothing, a single item runs directly, and two or
        /// more open the popup.
        /// </summary>
        void userPanel_Click(object sender, EventArgs e)
        {
            var userPanel = (UserPanel)sender;

            if (_transporter.IsTeacherCallingLinkEnabled() 
                && !userPanel.ViewModel.IsStudentCalling)
            {
                _transporter.RestoreStateBeforeLinkedToTeacher();
                _transporter.ReleaseModeChangedEvent();
                return;
            }


            if (userPanel.ViewModel.MenuItems != null)
            {
                if (userPanel.ViewModel.MenuItems.Count == 0)
                {
                    return;
                }
                else if (userPanel.ViewModel.MenuItems.Count == 1)
                {
                    userPanel.ViewModel.MenuItems[0].ClickCommand.Execute();
                    return;
                }

                ShowMenu(userPanel, userPanel.ViewModel.MenuItems);
            }
        }

        /// <summary>
        /// The popup opens at the parent's top-right corner: x equals the parent width, y is 0.
        /// </summary>
        void ShowMenu(Control parent, List<MenuItemVm> menuItem)
        {
            _menu.ButtonList = menuItem;
            _menu.AutoSize = true;

            _menu.Show(parent, new Point(parent.Width, 0));
        }

        private void settingsButton_Click(object sender, EventArgs e)
        {
            // A second click returns early while the existing dialog still has a window handle.
            // ShowDialog blocks, so Focus runs only after the dialog closes.
            if (_settingForm != null && _settingForm.IsHandleCreated)
            {
                return;
            }
            _settingForm = new SettingForm(ViewModel.OptionsViewModel);
            _settingForm.ShowDialog();
            _settingForm.Focus();
        }

        private void voiceSettingsButton_Click(object sender, EventArgs e)
        {
            // The button mirrors the toggled mode straight away.
            ViewModel.VolumeConfigMode = !ViewModel.VolumeConfigMode;
            voiceSettingsButton.Set = ViewModel.VolumeConfigMode;
        }

        private void muteButton_Click(object sender, EventArgs e)
        {
            // muteButton.Set is written only in mainViewModel_PropertyChanged, so the button
            // follows this change through the view model's notification.
            ViewModel.Mute = !ViewModel.Mute;
        }

        /// <summary>
        /// Bound to MouseDown rather than Click, so the step happens on press.
        /// </summary>
        private void volumeAllUpButton_MouseDown(object sender, MouseEventArgs e)
        {
            ViewModel.VolumeAllUp();
        }

        private void volumeAllDownButton_MouseDown(object sender, MouseEventArgs e)
        {
            ViewModel.VolumeAllDown();
        }

        /// <summary>
        /// Runs every 1000 ms once MainForm_Shown enables it, and shows the interpreter and reader
        /// positions with buffer usage, for example "rec: 120/150 = 40%".
        /// </summary>
        private void statusTimer_Tick(object sender, EventArgs e)
        {
            Int64 intPos = _transporter.BackendDriver.GetBusInterpreterPosition();
            Int64 readerPos = _transporter.BackendDriver.GetBusReaderPosition();
            Int32 percentage = _transporter.BackendDriver.GetPercentageBufferUsage();

            statusLabel.Text = string.Format("rec: {0}/{1} = {2}%", intPos, readerPos, percentage);
        }


        /// <summary>
        /// Opens a DebugForm over the transporter modally and disposes it when it closes.
        /// </summary>
        private void exitButton_Click(object sender, EventArgs e)
        {
            var d = new DebugForm(_transporter);
            d.ShowDialog();
            d.Dispose();
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Copies the pin-button states into the saved layout before persisting, so InitTaskPanel
        /// restores them on the next start.
        /// </summary>
        private void SaveSettings()
        {
            MainSettings.Instance.SavedClassLayout.TaskPanelDocked = lockTaskPanelButton.Set;
            MainSettings.Instance.SavedClassLayout.BottomPanelDocked = lockBottomPanelButton.Set;
            MainSettings.Instance.SaveSettings();
        }

        /// <summary>
        /// Settings are saved first, and any exception from resetting the transporter mode is
        /// swallowed, so closing always goes ahead.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveSettings();

            try
            {
                _transporter.ModeDefault();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Set on fatal-error and low-space shutdowns; MainForm_Shown reads it to skip work after
        /// Close has been requested.
        /// </summary>
        bool _closing = false;
        private PlaybackMenu _playbackMenu;
        /// <summary>
        /// Lets other code in the assembly use the designer's audio file dialog, which filters for
        /// mp3, wav and ogg.
        /// </summary>
        internal OpenFileDialog AudioFileDialog { get { return openAudioFileDialog; } }
        private AppMode _appMode;

        /// <summary>
        /// Startup runs here, once the window is on screen, so its message boxes appear over a
        /// visible main form.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            InitApp();
            OnFormLoaded();

            if (!_closing)
            {
                ShowUserDbDialog();
                statusTimer.Enabled = true;
            }
        }

        private void lockTaskPanelButton_Click(object sender, EventArgs e)
        {
            lockTaskPanelButton.Set = !lockTaskPanelButton.Set;
        }


        /// <summary>
        /// Fires only over parts of the form not covered by child controls. With the default width
        /// of 1134, x must exceed 907.2 to slide in the task panel; the bottom panel uses the same
        /// 80% rule on height.
        /// </summary>
        private void MainForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.X > 0.8 * Width)
            {
                ShowTaskPanel(true);
            }

            if (e.Y > 0.8 * Height)
            {
                ShowBottomPanel(true);
            }
        }

        /// <summary>
        /// Does nothing if the panel already has the requested visibility. Otherwise userBoard
        /// grows or shrinks by the panel height, so with the designer sizes, hiding the 88-pixel
        /// panel takes the board from 589 to 677 pixels high.
        /// </summary>
        private void ShowBottomPanel(bool visible)
        {
            if (bottomPanel.Visible == visible)
                return;
            if (bottomPanel.Visible)
            {
                this.bottomPanel.Visible = false;
                this.userBoard.Size = new Size(userBoard.Size.Width, userBoard.Size.Height + bottomPanel.Size.Height);
            }
            else
            {
                this.mainVolumeGroupBox.Visible = true;
                this.bottomPanel.Visible = true;
                this.userBoard.Size = new Size(userBoard.Size.Width, userBoard.Size.Height - bottomPanel.Size.Height);
            }
        }

        /// <summary>
        /// Does nothing if the panel already has the requested visibility. Otherwise userBoard
        /// grows or shrinks by the panel width, so with the designer sizes, hiding the 380-pixel
        /// panel takes the board from 735 to 1115 pixels wide. The pin button is shown and hidden
        /// along with the panel.
        /// </summary>
        private void ShowTaskPanel(bool visible)
        {
            if (rightPanel.Visible == visible)
                return;
            if (rightPanel.Visible)
            {
                this.lockTaskPanelButton.Visible = false;
                this.rightPanel.Visible = false;
                this.userBoard.Size = new Size(userBoard.Size.Width + rightPanel.Size.Width, userBoard.Size.Height);
            }
            else
            {
                this.lockTaskPanelButton.Visible = true;
                this.mainVolumeGroupBox.Visible = true;
                this.rightPanel.Visible = true;
                this.userBoard.Size = new Size(userBoard.Size.Width - rightPanel.Size.Width, userBoard.Size.Height);
            }
        }

        /// <summary>
        /// Unpinned panels collapse as soon as the pointer moves over the board. The volume box
        /// stays visible while either panel shows; the docked task panel reads as not visible while
        /// its parent rightPanel is hidden.
        /// </summary>
        private void userBoard_MouseMove(object sender, MouseEventArgs e)
        {
            if (!lockTaskPanelButton.Set)
                ShowTaskPanel(false);
            if (!lockBottomPanelButton.Set)
                ShowBottomPanel(false);
            this.mainVolumeGroupBox.Visible = bottomPanel.Visible || _taskPanel.Visible;

        }

        private void lockBottomPanelButton_Click(object sender, EventArgs e)
        {
            lockBottomPanelButton.Set = !lockBottomPanelButton.Set;
        }

        private void timerClock_Load(object sender, EventArgs e)
        {
        }

        private void btnClearCallingStudents_Click(object sender, EventArgs e)
        {
            ViewModel.ClearStudentCalls.Execute();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The components container owns the image lists and the status timer, so disposing it
        /// releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. The resize arithmetic in ShowBottomPanel and ShowTaskPanel
        /// depends on these sizes: bottomPanel is 88 pixels high, rightPanel 380 wide and userBoard
        /// 735×589. pupilImageList holds 36 keyed images and statusImageList 11; both are handed to
        /// every UserPanel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.pupilImageList = new System.Windows.Forms.ImageList(this.components);
            this.statusImageList = new System.Windows.Forms.ImageList(this.components);
            this.statusTimer = new System.Windows.Forms.Timer(this.components);
            this.openAudioFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.clearCallingStudentsButton = new ImageButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.timerClock = new TimerClock();
            this.lockBottomPanelButton = new ImageButton();
            this.exitButton = new ImageButton();
            this.statusLabel = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.settingsButton = new ImageButton();
            this.voiceSettingsButton = new ImageButton();
            this.mainVolumeGroupBox = new System.Windows.Forms.GroupBox();
            this.volumeAllIndicator = new VolumeIndicator();
            this.volumeTestLabel = new System.Windows.Forms.Label();
            this.muteButton = new ImageButton();
            this.volumeAllDownButton = new ImageButton();
            this.volumeAllUpButton = new ImageButton();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.lockTaskPanelButton = new ImageButton();
            this.userBoard = new BelvoNor.Controls.UserBoard();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clearCallingStudentsButton)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lockBottomPanelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exitButton)).BeginInit();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.voiceSettingsButton)).BeginInit();
            this.mainVolumeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.muteButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeAllDownButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeAllUpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lockTaskPanelButton)).BeginInit();
            this.SuspendLayout();
            // 
            // pupilImageList
            // 
            this.pupilImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("pupilImageList.ImageStream")));
            this.pupilImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.pupilImageList.Images.SetKeyName(0, "pupil_0.png");
            this.pupilImageList.Images.SetKeyName(1, "pupil_1.png");
            this.pupilImageList.Images.SetKeyName(2, "pupil_2.png");
            this.pupilImageList.Images.SetKeyName(3, "pupil_3.png");
            this.pupilImageList.Images.SetKeyName(4, "pupil_4.png");
            this.pupilImageList.Images.SetKeyName(5, "pupil_5.png");
            this.pupilImageList.Images.SetKeyName(6, "pupil_6.png");
            this.pupilImageList.Images.SetKeyName(7, "pupil_7.png");
            this.pupilImageList.Images.SetKeyName(8, "pupil_8.png");
            this.pupilImageList.Images.SetKeyName(9, "pupil_9.png");
            this.pupilImageList.Images.SetKeyName(10, "pupil_10.png");
            this.pupilImageList.Images.SetKeyName(11, "pupil_11.png");
            this.pupilImageList.Images.SetKeyName(12, "pupil_12.png");
            this.pupilImageList.Images.SetKeyName(13, "pupil_13.png");
            this.pupilImageList.Images.SetKeyName(14, "pupil_14.png");
            this.pupilImageList.Images.SetKeyName(15, "pupil_15.png");
            this.pupilImageList.Images.SetKeyName(16, "pupil_16.png");
            this.pupilImageList.Images.SetKeyName(17, "pupil_absent.png");
            this.pupilImageList.Images.SetKeyName(18, "pupil_0_.png");
            this.pupilImageList.Images.SetKeyName(19, "pupil_1_.png");
            this.pupilImageList.Images.SetKeyName(20, "pupil_2_.png");
            this.pupilImageList.Images.SetKeyName(21, "pupil_3_.png");
            this.pupilImageList.Images.SetKeyName(22, "pupil_4_.png");
            this.pupilImageList.Images.SetKeyName(23, "pupil_5_.png");
            this.pupilImageList.Images.SetKeyName(24, "pupil_6_.png");
            this.pupilImageList.Images.SetKeyName(25, "pupil_7_.png");
            this.pupilImageList.Images.SetKeyName(26, "pupil_8_.png");
            this.pupilImageList.Images.SetKeyName(27, "pupil_9_.png");
            this.pupilImageList.Images.SetKeyName(28, "pupil_10_.png");
            this.pupilImageList.Images.SetKeyName(29, "pupil_11_.png");
            this.pupilImageList.Images.SetKeyName(30, "pupil_12_.png");
            this.pupilImageList.Images.SetKeyName(31, "pupil_13_.png");
            this.pupilImageList.Images.SetKeyName(32, "pupil_14_.png");
            this.pupilImageList.Images.SetKeyName(33, "pupil_15_.png");
            this.pupilImageList.Images.SetKeyName(34, "pupil_16_.png");
            this.pupilImageList.Images.SetKeyName(35, "pupil_absent_.png");
            // 
            // statusImageList
            // 
            this.statusImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("statusImageList.ImageStream")));
            this.statusImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.statusImageList.Images.SetKeyName(0, "green.png");
            this.statusImageList.Images.SetKeyName(1, "blue.png");
            this.statusImageList.Images.SetKeyName(2, "computer.png");
            this.statusImageList.Images.SetKeyName(3, "yellow.png");
            this.statusImageList.Images.SetKeyName(4, "reading.png");
            this.statusImageList.Images.SetKeyName(5, "record.png");
            this.statusImageList.Images.SetKeyName(6, "call.png");
            this.statusImageList.Images.SetKeyName(7, "call.png");
            this.statusImageList.Images.SetKeyName(8, "tap_small.png");
            this.statusImageList.Images.SetKeyName(9, "warning.png");
            this.statusImageList.Images.SetKeyName(10, "speak.png");
            // 
            // statusTimer
            // 
            this.statusTimer.Interval = 1000;
            this.statusTimer.Tick += new System.EventHandler(this.statusTimer_Tick);
            // 
            // openAudioFileDialog
            // 
            this.openAudioFileDialog.Filter = "AudioFiles|*.mp3;*.wav;*.ogg|All Files|*.*";
            // 
            // bottomPanel
            // 
            this.bottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bottomPanel.Controls.Add(this.clearCallingStudentsButton);
            this.bottomPanel.Controls.Add(this.groupBox2);
            this.bottomPanel.Controls.Add(this.lockBottomPanelButton);
            this.bottomPanel.Controls.Add(this.exitButton);
            this.bottomPanel.Controls.Add(this.statusLabel);
            this.bottomPanel.Controls.Add(this.groupBox7);
            this.bottomPanel.Location = new System.Drawing.Point(3, 595);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(720, 88);
            this.bottomPanel.TabIndex = 26;
            // 
            // clearCallingStudentsButton
            // 
            this.clearCallingStudentsButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.clearCallingStudentsButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("clearCallingStudentsButton.BackgroundImage")));
            this.clearCallingStudentsButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.clearCallingStudentsButton.BaseImageName = "calls_cancel";
            this.clearCallingStudentsButton.Location = new System.Drawing.Point(632, 19);
            this.clearCallingStudentsButton.Name = "clearCallingStudentsButton";
            this.clearCallingStudentsButton.Set = false;
            this.clearCallingStudentsButton.Size = new System.Drawing.Size(60, 60);
            this.clearCallingStudentsButton.TabIndex = 29;
            this.clearCallingStudentsButton.TabStop = false;
            this.clearCallingStudentsButton.Click += new System.EventHandler(this.btnClearCallingStudents_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.groupBox2.Controls.Add(this.timerClock);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.Info;
            this.groupBox2.Location = new System.Drawing.Point(74, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.groupBox2.Size = new System.Drawing.Size(287, 80);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "_Timer";
            // 
            // timerClock
            // 
            this.timerClock.AutoSize = true;
            this.timerClock.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.timerClock.Location = new System.Drawing.Point(6, 13);
            this.timerClock.MinimumSize = new System.Drawing.Size(275, 65);
            this.timerClock.Name = "timerClock";
            this.timerClock.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.timerClock.Size = new System.Drawing.Size(275, 65);
            this.timerClock.StartValue = 1;
            this.timerClock.TabIndex = 17;
            this.timerClock.TimerEnabled = false;
            this.timerClock.TimerFont = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.timerClock.Load += new System.EventHandler(this.timerClock_Load);
            // 
            // lockBottomPanelButton
            // 
            this.lockBottomPanelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lockBottomPanelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lockBottomPanelButton.BackgroundImage")));
            this.lockBottomPanelButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.lockBottomPanelButton.BaseImageName = "tack";
            this.lockBottomPanelButton.Location = new System.Drawing.Point(0, 0);
            this.lockBottomPanelButton.Name = "lockBottomPanelButton";
            this.lockBottomPanelButton.Set = false;
            this.lockBottomPanelButton.Size = new System.Drawing.Size(24, 24);
            this.lockBottomPanelButton.TabIndex = 28;
            this.lockBottomPanelButton.TabStop = false;
            this.lockBottomPanelButton.Click += new System.EventHandler(this.lockBottomPanelButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.exitButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("exitButton.BackgroundImage")));
            this.exitButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.exitButton.BaseImageName = "exit";
            this.exitButton.Location = new System.Drawing.Point(380, 19);
            this.exitButton.Name = "exitButton";
            this.exitButton.Set = false;
            this.exitButton.Size = new System.Drawing.Size(60, 60);
            this.exitButton.TabIndex = 11;
            this.exitButton.TabStop = false;
            this.exitButton.Visible = false;
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // statusLabel
            // 
            this.statusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(648, 5);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(35, 13);
            this.statusLabel.TabIndex = 19;
            this.statusLabel.Text = "label1";
            this.statusLabel.Visible = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.groupBox7.Controls.Add(this.settingsButton);
            this.groupBox7.Controls.Add(this.voiceSettingsButton);
            this.groupBox7.ForeColor = System.Drawing.SystemColors.Info;
            this.groupBox7.Location = new System.Drawing.Point(460, 5);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox7.Size = new System.Drawing.Size(154, 80);
            this.groupBox7.TabIndex = 15;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "_Ustawienia";
            // 
            // settingsButton
            // 
            this.settingsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.settingsButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("settingsButton.BackgroundImage")));
            this.settingsButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.settingsButton.BaseImageName = "settings";
            this.settingsButton.Location = new System.Drawing.Point(15, 16);
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.Set = false;
            this.settingsButton.Size = new System.Drawing.Size(60, 60);
            this.settingsButton.TabIndex = 11;
            this.settingsButton.TabStop = false;
            this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
            // 
            // voiceSettingsButton
            // 
            this.voiceSettingsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.voiceSettingsButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("voiceSettingsButton.BackgroundImage")));
            this.voiceSettingsButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.voiceSettingsButton.BaseImageName = "voiceSettings";
            this.voiceSettingsButton.Location = new System.Drawing.Point(81, 16);
            this.voiceSettingsButton.Name = "voiceSettingsButton";
            this.voiceSettingsButton.Set = false;
            this.voiceSettingsButton.Size = new System.Drawing.Size(60, 60);
            this.voiceSettingsButton.TabIndex = 12;
            this.voiceSettingsButton.TabStop = false;
            this.voiceSettingsButton.Click += new System.EventHandler(this.voiceSettingsButton_Click);
            // 
            // mainVolumeGroupBox
            // 
            this.mainVolumeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mainVolumeGroupBox.Controls.Add(this.volumeAllIndicator);
            this.mainVolumeGroupBox.Controls.Add(this.volumeTestLabel);
            this.mainVolumeGroupBox.Controls.Add(this.muteButton);
            this.mainVolumeGroupBox.Controls.Add(this.volumeAllDownButton);
            this.mainVolumeGroupBox.Controls.Add(this.volumeAllUpButton);
            this.mainVolumeGroupBox.ForeColor = System.Drawing.SystemColors.Info;
            this.mainVolumeGroupBox.Location = new System.Drawing.Point(744, 600);
            this.mainVolumeGroupBox.Name = "mainVolumeGroupBox";
            this.mainVolumeGroupBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.mainVolumeGroupBox.Size = new System.Drawing.Size(380, 80);
            this.mainVolumeGroupBox.TabIndex = 16;
            this.mainVolumeGroupBox.TabStop = false;
            this.mainVolumeGroupBox.Text = "_Głośność";
            // 
            // volumeAllIndicator
            // 
            this.volumeAllIndicator.ActiveBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(121)))), ((int)(((byte)(233)))));
            this.volumeAllIndicator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.volumeAllIndicator.BarWidth = 75F;
            this.volumeAllIndicator.BottomMargin = 0F;
            this.volumeAllIndicator.InActiveBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.volumeAllIndicator.LeftMargin = 0F;
            this.volumeAllIndicator.Location = new System.Drawing.Point(74, 17);
            this.volumeAllIndicator.MaxValue = 10;
            this.volumeAllIndicator.MinBarHeight = 5F;
            this.volumeAllIndicator.MinValue = 0;
            this.volumeAllIndicator.Name = "volumeAllIndicator";
            this.volumeAllIndicator.RightMargin = 0F;
            this.volumeAllIndicator.Size = new System.Drawing.Size(169, 53);
            this.volumeAllIndicator.TabIndex = 15;
            this.volumeAllIndicator.TopMargin = 0F;
            this.volumeAllIndicator.Value = 5;
            this.volumeAllIndicator.ZeroBarColor = System.Drawing.Color.LightGray;
            // 
            // volumeTestLabel
            // 
            this.volumeTestLabel.AutoSize = true;
            this.volumeTestLabel.Location = new System.Drawing.Point(140, 40);
            this.volumeTestLabel.Name = "volumeTestLabel";
            this.volumeTestLabel.Size = new System.Drawing.Size(35, 13);
            this.volumeTestLabel.TabIndex = 14;
            this.volumeTestLabel.Text = "label1";
            // 
            // muteButton
            // 
            this.muteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.muteButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("muteButton.BackgroundImage")));
            this.muteButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.muteButton.BaseImageName = "mute";
            this.muteButton.Location = new System.Drawing.Point(314, 17);
            this.muteButton.Name = "muteButton";
            this.muteButton.Set = false;
            this.muteButton.Size = new System.Drawing.Size(60, 60);
            this.muteButton.TabIndex = 13;
            this.muteButton.TabStop = false;
            this.muteButton.Click += new System.EventHandler(this.muteButton_Click);
            // 
            // volumeAllDownButton
            // 
            this.volumeAllDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.volumeAllDownButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("volumeAllDownButton.BackgroundImage")));
            this.volumeAllDownButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.volumeAllDownButton.BaseImageName = "turnDown";
            this.volumeAllDownButton.Location = new System.Drawing.Point(7, 17);
            this.volumeAllDownButton.Name = "volumeAllDownButton";
            this.volumeAllDownButton.Set = false;
            this.volumeAllDownButton.Size = new System.Drawing.Size(60, 60);
            this.volumeAllDownButton.TabIndex = 11;
            this.volumeAllDownButton.TabStop = false;
            this.volumeAllDownButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.volumeAllDownButton_MouseDown);
            // 
            // volumeAllUpButton
            // 
            this.volumeAllUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.volumeAllUpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("volumeAllUpButton.BackgroundImage")));
            this.volumeAllUpButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.volumeAllUpButton.BaseImageName = "turnUp";
            this.volumeAllUpButton.Location = new System.Drawing.Point(248, 17);
            this.volumeAllUpButton.Name = "volumeAllUpButton";
            this.volumeAllUpButton.Set = false;
            this.volumeAllUpButton.Size = new System.Drawing.Size(60, 60);
            this.volumeAllUpButton.TabIndex = 12;
            this.volumeAllUpButton.TabStop = false;
            this.volumeAllUpButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.volumeAllUpButton_MouseDown);
            // 
            // rightPanel
            // 
            this.rightPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rightPanel.Location = new System.Drawing.Point(744, 26);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(380, 566);
            this.rightPanel.TabIndex = 12;
            // 
            // lockTaskPanelButton
            // 
            this.lockTaskPanelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lockTaskPanelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lockTaskPanelButton.BackgroundImage")));
            this.lockTaskPanelButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.lockTaskPanelButton.BaseImageName = "tack";
            this.lockTaskPanelButton.Location = new System.Drawing.Point(744, 3);
            this.lockTaskPanelButton.Name = "lockTaskPanelButton";
            this.lockTaskPanelButton.Set = false;
            this.lockTaskPanelButton.Size = new System.Drawing.Size(24, 24);
            this.lockTaskPanelButton.TabIndex = 27;
            this.lockTaskPanelButton.TabStop = false;
            this.lockTaskPanelButton.Click += new System.EventHandler(this.lockTaskPanelButton_Click);
            // 
            // userBoard
            // 
            this.userBoard.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userBoard.AutoScroll = true;
            this.userBoard.BackColor = System.Drawing.Color.White;
            this.userBoard.Location = new System.Drawing.Point(3, 3);
            this.userBoard.MaxUsers = 0;
            this.userBoard.Name = "userBoard";
            this.userBoard.Size = new System.Drawing.Size(735, 589);
            this.userBoard.TabIndex = 25;
            this.userBoard.MouseMove += new System.Windows.Forms.MouseEventHandler(this.userBoard_MouseMove);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.ClientSize = new System.Drawing.Size(1134, 687);
            this.Controls.Add(this.lockTaskPanelButton);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.userBoard);
            this.Controls.Add(this.mainVolumeGroupBox);
            this.Controls.Add(this.rightPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.MinimumSize = new System.Drawing.Size(1150, 725);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "brinoria D";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clearCallingStudentsButton)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lockBottomPanelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exitButton)).EndInit();
            this.groupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.settingsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.voiceSettingsButton)).EndInit();
            this.mainVolumeGroupBox.ResumeLayout(false);
            this.mainVolumeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.muteButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeAllDownButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeAllUpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lockTaskPanelButton)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ImageList pupilImageList;
        private System.Windows.Forms.ImageList statusImageList;
        private System.Windows.Forms.Panel rightPanel;
        private System.Windows.Forms.GroupBox groupBox7;
        private ImageButton settingsButton;
        private ImageButton voiceSettingsButton;
        private System.Windows.Forms.GroupBox mainVolumeGroupBox;
        private System.Windows.Forms.Label volumeTestLabel;
        private ImageButton muteButton;
        private ImageButton volumeAllDownButton;
        private ImageButton volumeAllUpButton;
        private VolumeIndicator volumeAllIndicator;
        private TimerClock timerClock;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Created disabled; MainForm_Shown turns it on only when the form is not closing.
        /// </summary>
        private System.Windows.Forms.Timer statusTimer;
        private System.Windows.Forms.Label statusLabel;
        private ImageButton exitButton;
        private System.Windows.Forms.OpenFileDialog openAudioFileDialog;
        /// <summary>
        /// MaxUsers starts at 0 in the designer and is set from the student device count in
        /// InitUserPanels.
        /// </summary>
        private BelvoNor.Controls.UserBoard userBoard;
        private ImageButton lockTaskPanelButton;
        private System.Windows.Forms.Panel bottomPanel;
        private ImageButton lockBottomPanelButton;
        private ImageButton clearCallingStudentsButton;

    }

   
}
