/*
 * Shows a classroom task panel as a grid of image toggle buttons and keeps it in step with a
 * TaskPanelVm. The constructor builds the controls and sets localized titles, then subscribes to
 * the view model's LayoutStateChanged event. Each raise of that event calls RefreshState, which
 * reads view-model flags into each button's Set, Enabled and Visible state and picks the visible
 * subtask page. Click handlers find the clicked button by comparing sender by reference and run
 * the matching view-model command; the mode, audio, lector and group-option handlers throw on a
 * sender they do not know. Class-layout design mode and size come from a shared OrganizeClassLogic
 * instance instead of the view model, so the handlers that toggle them call RefreshState
 * themselves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ninject;
using Dalrenex;
using Dalrenex.Backend;
using Dalrenex.ViewModels;
using BelvoNor.Controls;
using BelvoNor.Components;
using BelvoNor.Lang;
using BelvoNor.ShapeConfig;

namespace BelvoNor
{
    /// <summary>
    /// Every control field is created in InitializeComponent, so no other member may touch a
    /// control until that method has run.
    /// </summary>
    public class TaskPanel : UserControl
    {
        /// <summary>
        /// Shared instance taken from the factory. RefreshState reads InDesignMode and SmallSize
        /// from it, and the layout buttons on the class-layout page call into it directly.
        /// </summary>
        private readonly OrganizeClassLogic _organizeLogic;
        
        /// <summary>
        /// Replaces the designer's placeholder titles with text looked up by key. It needs the
        /// group boxes from InitializeComponent, which is why the constructor calls it second.
        /// </summary>
        private void LoadStaticText()
        {
            groupBox5.Text = LangManager.GetText("groupAudio");
            groupBox8.Text = LangManager.GetText("groupAudioLector");
            groupBox7.Text = LangManager.GetText("groupAudioChannelB");
            groupBox6.Text = LangManager.GetText("groupAudioChannelA");
            groupBox4.Text = LangManager.GetText("groupSubtask");
            Tasks.Text = LangManager.GetText("groupTask");
            groupBox1.Text = LangManager.GetText("groupConversationGroups");
            groupBox3.Text = LangManager.GetText("groupLectorFeatures");
            groupBox2.Text = LangManager.GetText("groupReadingFeatures");
        }

        /// <summary>
        /// The order matters: controls must exist before titles are set, and _organizeLogic and
        /// ViewModel must both be assigned before RefreshState, which reads both.
        /// </summary>
        public TaskPanel(TaskPanelVm vm)
        {
            InitializeComponent();
            LoadStaticText();

            _organizeLogic = OrganizeClassLogicFactory.Instance;
            
            ViewModel = vm;
            // From here on, every raise of the event triggers a full RefreshState.
            ViewModel.LayoutStateChanged += viewModel_LayoutStateChanged;

            RefreshState();

            // Runs after RefreshState, so it overrides the page that RefreshState chose from
            // VisibleSubTaskPanel. The first page stays shown until the next refresh.
            ShowOnlyOneTab(0);

            ConfigureTooltip();
        }

        /// <summary>
        /// Written by the audio A and B click handlers, and by the lector PC button, before the
        /// command runs. Code reacting during Execute can therefore read which button was pressed.
        /// </summary>
        public Control LastClickedControl { get; private set; }

        private void viewModel_LayoutStateChanged(object sender, EventArgs e)
        {
            RefreshState();
        }

        /// <summary>
        /// Assigned once in the constructor. Every handler and RefreshState read the view model
        /// through it.
        /// </summary>
        private TaskPanelVm ViewModel { get; set; }

        /// <summary>
        /// subTaskTabControl holds nine pages in this order: tabPage1, 2, 7, 3, 4, 5, 6, 8, 9. Each
        /// page's Text shows its index, so index 2 selects tabPage7, which holds nextGroupButton.
        /// Valid indexes run from 0 to 8.
        /// </summary>
        private void ShowOnlyOneTab(int active)
        {
            subTaskTabControl.SelectedIndex = active;
        }

        /// <summary>
        /// Pulls the whole state again on every call, with no diffing. It is cheap to call
        /// repeatedly and gives the same result for the same view-model and layout state.
        /// </summary>
        private void RefreshState()
        {
            modeGroups2Button.Set = ViewModel.Group2Checked;
            modeGroups3Button.Set = ViewModel.Group3Checked;
            modeGroups4Button.Set = ViewModel.Group4Checked;
            modeReadOneButton.Set = ViewModel.ReadOneChecked;
            modeReadAllButton.Set = ViewModel.ReadAllChecked;
            modeConvButton.Set = ViewModel.ConvChecked;
            modeLectorButton.Set = ViewModel.IsLectorModeEnabled;
            modeRecordButton.Set = ViewModel.MasterRecordChecked;
            // The record button exists twice, on page index 7 and page index 5. Both copies take
            // the same checked and enabled flags so they always show the same state.
            modeRecordButtonCopy.Set = ViewModel.MasterRecordChecked;

            modeRecordButton.Enabled = ViewModel.MasterRecordEnabled;
            modeRecordButtonCopy.Enabled = ViewModel.MasterRecordEnabled;


            // The button numbers do not follow the view-model letters. The PC button maps to C1,
            // Channel1 to D1, Channel2 to A1 and Channel3 to B1; the B row repeats this with
            // suffix 2.
            audioAPCButton.Set = ViewModel.AudioC1Checked;
            audioAChannel1Button.Set = ViewModel.AudioD1Checked;
            audioAChannel2Button.Set = ViewModel.AudioA1Checked;
            audioAChannel3Button.Set = ViewModel.AudioB1Checked;
            audioAAddLectorButton.Set = ViewModel.Audio1PlusTeacherChecked;

            audioBPCButton.Set = ViewModel.AudioC2Checked;
            audioBChannel1Button.Set = ViewModel.AudioD2Checked;
            audioBChannel2Button.Set = ViewModel.AudioA2Checked;
            audioBChannel3Button.Set = ViewModel.AudioB2Checked;
            audioBAddLectorButton.Set = ViewModel.Audio2PlusTeacherChecked;


            // Audio channels
            audioAPCButton.Enabled = ViewModel.Audio1PanelEnabled;
            audioAChannel1Button.Enabled = ViewModel.Audio1PanelEnabled;
            // A channel needs both its panel flag and a global channel flag. For example, with
            // Audio1PanelEnabled true and Audio3Enabled false, Channel2 is disabled while the PC
            // and Channel1 buttons stay usable.
            audioAChannel2Button.Enabled = ViewModel.Audio1PanelEnabled && ViewModel.Audio3Enabled;
            audioAChannel3Button.Enabled = ViewModel.Audio1PanelEnabled && ViewModel.Audio4Enabled;

            audioBPCButton.Enabled = ViewModel.Audio2PanelEnabled;
            audioBChannel1Button.Enabled = ViewModel.Audio2PanelEnabled;
            audioBChannel2Button.Enabled = ViewModel.Audio2PanelEnabled && ViewModel.Audio3Enabled;
            audioBChannel3Button.Enabled = ViewModel.Audio2PanelEnabled && ViewModel.Audio4Enabled;

            // The lector row uses the same C/D/A/B mapping and the same Audio3Enabled and
            // Audio4Enabled gating as the A and B rows.
            audioLectorPCButton.Set = ViewModel.ListenCChecked;
            audioLectorChannel1Button.Set = ViewModel.ListenDChecked;
            audioLectorChannel2Button.Set = ViewModel.ListenAChecked;
            audioLectorChannel3Button.Set = ViewModel.ListenBChecked;

            audioLectorPCButton.Enabled = ViewModel.LectorListeningPanelEnabled;
            audioLectorChannel1Button.Enabled = ViewModel.LectorListeningPanelEnabled;
            audioLectorChannel2Button.Enabled = ViewModel.LectorListeningPanelEnabled && ViewModel.Audio3Enabled;
            audioLectorChannel3Button.Enabled = ViewModel.LectorListeningPanelEnabled && ViewModel.Audio4Enabled;

            // Visibility, enablement and checked state come from three separate flags. The feature
            // can be visible yet disabled.
            audioLectorMirrorTeacher.Visible = ViewModel.TeacherAudioMirroringFeatureAvailable;
            audioLectorMirrorTeacher.Enabled = ViewModel.TeacherAudioMirroringEnabled;
            audioLectorMirrorTeacher.Set = ViewModel.TeacherAudioMirroringChecked;

            // mirrorLector on page index 7 mirrors the same checked and visible flags, but its
            // Enabled is not set here.
            mirrorLector.Set = ViewModel.TeacherAudioMirroringChecked;
            mirrorLector.Visible = ViewModel.TeacherAudioMirroringFeatureAvailable;

            audioAAddLectorButton.Enabled = ViewModel.IsJoinTeacherWithAudio1Enabled;
            audioBAddLectorButton.Enabled = ViewModel.IsJoinTeacherWithAudio2Enabled;

            // The enum value is used directly as a page index, so its numbering must match the
            // page order described at ShowOnlyOneTab.
            ShowOnlyOneTab((int)ViewModel.VisibleSubTaskPanel);

            audioSwitchButton.Enabled = ViewModel.AudioSwitchEnabled;
            audioSwitchButton.Set = ViewModel.AudioSwitchChecked;

            lectorHelpButton.Enabled = ViewModel.TeacherHelpEnabled;
            lectorHelpButton.Set = ViewModel.TeacherHelpChecked;

            spellingTestButton.Enabled = ViewModel.GroupsTestEnabled;
            spellingTestButton.Set = ViewModel.GroupsTestChecked;

            // Disabled on every refresh; the designer also creates it hidden.
            groupSwitchButton.Enabled = false;

            readingTestButton.Enabled = ViewModel.ReadingAllTestEnabled;

            // The reset and size buttons are usable only while the shared layout logic is in
            // design mode.
            organizeClassLayoutButton.Set = _organizeLogic.InDesignMode;
            resetClassLayoutButton.Enabled = _organizeLogic.InDesignMode;
            sizeSwitchButton.Enabled = _organizeLogic.InDesignMode;
            sizeSwitchButton.Set = _organizeLogic.SmallSize;
            removeLectorButton.Set = ViewModel.ConvoRemoveLectorChecked;
            readingTestButton.Set = ViewModel.ReadingAllTestChecked;

            modeSelfPCButton.Set = ViewModel.SelfPcActive;
            modeSelfPCButton.Enabled = ViewModel.SelfPcEnabled;
            ToggleMicInSelfPCButton.Set = ViewModel.IsMicEnabledInSelfPcMode;
        }

        /// <summary>
        /// Dispatches on the button reference. Both record buttons run the same command. A new
        /// button wired to this handler needs its own branch, or it throws NotImplementedException.
        /// </summary>
        private void modeButton_Click(object sender, EventArgs e)
        {
            if (sender == modeGroups2Button)
                ViewModel.CmdG2Opts.Execute();
            else if (sender == modeGroups3Button)
                ViewModel.CmdG3Opts.Execute();
            else if (sender == modeGroups4Button)
                ViewModel.CmdG4Opts.Execute();
            else if (sender == modeManualButton)
                ViewModel.CmdGmOpts.Execute();
            else if (sender == modeReadOneButton)
                ViewModel.CmdReadOne.Execute();
            else if (sender == modeReadAllButton)
                ViewModel.CmdReadAll.Execute();
            else if (sender == modeConvButton)
                ViewModel.CmdConvo.Execute();
            else if (sender == modeLectorButton)
                ViewModel.CmdLector.Execute();
            else if (sender == modeRecordButton || sender == modeRecordButtonCopy)
                ViewModel.CmdMasterRecord.Execute();
            else if (sender == modeResetButton)
                ViewModel.CmdReset.Execute();
            else if (sender == modeSelfPCButton)
                ViewModel.CmdModeSelfPc.Execute();
            else
                throw new NotImplementedException("Not implemented command");

        }

        /// <summary>
        /// Records the sender before running the command, then maps each A-row button to its
        /// group-1 command.
        /// </summary>
        private void audioA_Click(object sender, EventArgs e)
        {
            LastClickedControl = (Control)sender;

            if (sender == audioAPCButton)
                ViewModel.CmdAudioPcGroup1.Execute();
            else if (sender == audioAChannel1Button)
                ViewModel.CmdAudioDGroup1.Execute();
            else if (sender == audioAChannel2Button)
                ViewModel.CmdAudioAGroup1.Execute();
            else if (sender == audioAChannel3Button)
                ViewModel.CmdAudioBGroup1.Execute();
            else if (sender == audioAAddLectorButton)
                ViewModel.CmdAudioPlusTeacherGroup1.Execute();
            else
                throw new NotImplementedException("command not implemented");


        }

        /// <summary>
        /// Same as the A handler, but for the group-2 commands.
        /// </summary>
        private void audioB_Click(object sender, EventArgs e)
        {
            LastClickedControl = (Control)sender;

            if (sender == audioBPCButton)
                ViewModel.CmdAudioPcGroup2.Execute();
            else if (sender == audioBChannel1Button)
                ViewModel.CmdAudioDGroup2.Execute();
            else if (sender == audioBChannel2Button)
                ViewModel.CmdAudioAGroup2.Execute();
            else if (sender == audioBChannel3Button)
                ViewModel.CmdAudioBGroup2.Execute();
            else if (sender == audioBAddLectorButton)
                ViewModel.CmdAudioPlusTeacherGroup2.Execute();
            else
                throw new NotImplementedException("command not implemented");
        }

        /// <summary>
        /// The mirror button here runs the same command as mirrorLector_Click, so either copy
        /// toggles lector audio mirroring.
        /// </summary>
        private void audioLector_Click(object sender, EventArgs e)
        {
            if (sender == audioLectorPCButton)
            {
                LastClickedControl = (Control)sender;
                ViewModel.CmdAudioPcLector.Execute();
            }
            else if (sender == audioLectorChannel1Button)
                ViewModel.CmdAudioDLector.Execute();
            else if (sender == audioLectorChannel2Button)
                ViewModel.CmdAudioALector.Execute();
            else if (sender == audioLectorChannel3Button)
                ViewModel.CmdAudioBLector.Execute();
            else if (sender == audioLectorMirrorTeacher)
                ViewModel.CmdMirrorLectorAudio.Execute();
            else
                throw new NotImplementedException("command not implemented");

        }

        /// <summary>
        /// Clicking the empty background of the group-selection page runs the same command as the
        /// adjacent-groups button.
        /// </summary>
        private void tabPage2_Click(object sender, EventArgs e)
        {
            ViewModel.CmdGroupAdjacent.Execute();
        }

        /// <summary>
        /// nextGroupButton sits on a different page (index 2) but shares this handler with the
        /// three selection buttons on page index 1.
        /// </summary>
        private void groupSelectionButton_Click(object sender, EventArgs e)
        {
            if (sender == groupsAdjacentButton)
                ViewModel.CmdGroupAdjacent.Execute();
            else if (sender == groupsAlternantButton)
                ViewModel.CmdGroupAlternant.Execute();
            else if (sender == groupsRandomButton)
                ViewModel.CmdGroupRandom.Execute();
            else if (sender == nextGroupButton)
                ViewModel.CmdGroupNext.Execute();
            else
                throw new NotImplementedException("sender not implemented");
        }

        /// <summary>
        /// Handles the buttons on page index 3. groupSwitchButton has a branch here so that
        /// clicking it does not throw.
        /// </summary>
        private void groupOptionsButton_Click(object sender, EventArgs e)
        {
            if (sender == spellingTestButton)
            {
                ViewModel.CmdGroupsTest.Execute();
            }
            else if (sender == audioSwitchButton)
            {
                ViewModel.CmdAudioSwitch.Execute();
            }
            else if (sender == groupSwitchButton)
            {
            }
            else if (sender == lectorHelpButton)
            {
                ViewModel.CmdTeacherHelp.Execute();
            }
            else
                throw new NotImplementedException("sender not implemented");

        }

        private void readingTestButton_Click(object sender, EventArgs e)
        {
            ViewModel.CmdReadTest.Execute();
        }

        private void removeLectorButton_Click(object sender, EventArgs e)
        {
            ViewModel.CmdRemoveLectorFromConvo.Execute();
        }

        /// <summary>
        /// The view model does not hold design mode, so the panel refreshes itself after the toggle
        /// to update this button and the reset and size buttons that depend on it.
        /// </summary>
        private void organizeClassLayoutButton_Click(object sender, EventArgs e)
        {
            _organizeLogic.DesignModeToggle();
            RefreshState();
        }

        private void openGroupList_Click(object sender, EventArgs e)
        {
            ViewModel.CmdOpenGroupList.Execute();
        }

        private void mirrorLector_Click(object sender, EventArgs e)
        {
            ViewModel.CmdMirrorLectorAudio.Execute();
        }

        /// <summary>
        /// Unlike the two toggles, this does not call RefreshState afterwards.
        /// </summary>
        private void resetClassLayoutButton_Click(object sender, EventArgs e)
        {
            _organizeLogic.ResetClassLayout();
        }

        /// <summary>
        /// Refreshes straight away so the size button's Set reflects the new SmallSize value.
        /// </summary>
        private void sizeSwitchButton_Click(object sender, EventArgs e)
        {
            _organizeLogic.SizeToggle();
            RefreshState();
        }

        /// <summary>
        /// Gets the tooltip component from the container and binds each button to a localization
        /// key. Most keys are the field name prefixed with txtToolTip_. The exceptions are
        /// lectorHelpButton, the mic toggle whose key starts in lowercase, and the record copy,
        /// which reuses the record button's key.
        /// </summary>
        private void ConfigureTooltip()
        {
            var tooltip = Di.Resolve<BrinoriaTooltip>();
            tooltip.SetLocalizedTooltip(audioLectorChannel3Button, "txtToolTip_audioLectorChannel3Button");
            tooltip.SetLocalizedTooltip(audioLectorChannel1Button, "txtToolTip_audioLectorChannel1Button");
            tooltip.SetLocalizedTooltip(audioLectorChannel2Button, "txtToolTip_audioLectorChannel2Button");

            tooltip.SetLocalizedTooltip(audioBPCButton, "txtToolTip_audioBPCButton");
            tooltip.SetLocalizedTooltip(audioBChannel3Button, "txtToolTip_audioBChannel3Button");
            tooltip.SetLocalizedTooltip(audioBChannel1Button, "txtToolTip_audioBChannel1Button");
            tooltip.SetLocalizedTooltip(audioBChannel2Button, "txtToolTip_audioBChannel2Button");
            tooltip.SetLocalizedTooltip(audioBAddLectorButton, "txtToolTip_audioBAddLectorButton");

            tooltip.SetLocalizedTooltip(audioAPCButton, "txtToolTip_audioAPCButton");
            tooltip.SetLocalizedTooltip(audioAChannel3Button, "txtToolTip_audioAChannel3Button");
            tooltip.SetLocalizedTooltip(audioAChannel1Button, "txtToolTip_audioAChannel1Button");
            tooltip.SetLocalizedTooltip(audioAChannel2Button, "txtToolTip_audioAChannel2Button");
            tooltip.SetLocalizedTooltip(audioAAddLectorButton, "txtToolTip_audioAAddLectorButton");

            tooltip.SetLocalizedTooltip(modeManualButton, "txtToolTip_modeManualButton");
            tooltip.SetLocalizedTooltip(modeRecordButton, "txtToolTip_modeRecordButton");
            tooltip.SetLocalizedTooltip(modeRecordButtonCopy, "txtToolTip_modeRecordButton");
            tooltip.SetLocalizedTooltip(modeResetButton, "txtToolTip_modeResetButton");
            tooltip.SetLocalizedTooltip(modeGroups4Button, "txtToolTip_modeGroups4Button");
            tooltip.SetLocalizedTooltip(modeGroups3Button, "txtToolTip_modeGroups3Button");
            tooltip.SetLocalizedTooltip(modeGroups2Button, "txtToolTip_modeGroups2Button");
            tooltip.SetLocalizedTooltip(modeLectorButton, "txtToolTip_modeLectorButton");
            tooltip.SetLocalizedTooltip(modeConvButton, "txtToolTip_modeConvButton");
            tooltip.SetLocalizedTooltip(modeReadAllButton, "txtToolTip_modeReadAllButton");
            tooltip.SetLocalizedTooltip(modeReadOneButton, "txtToolTip_modeReadOneButton");


            tooltip.SetLocalizedTooltip(groupsRandomButton, "txtToolTip_groupsRandomButton");
            tooltip.SetLocalizedTooltip(groupsAlternantButton, "txtToolTip_groupsAlternantButton");
            tooltip.SetLocalizedTooltip(groupsAdjacentButton, "txtToolTip_groupsAdjacentButton");
            tooltip.SetLocalizedTooltip(groupSwitchButton, "txtToolTip_groupSwitchButton");
            tooltip.SetLocalizedTooltip(audioSwitchButton, "txtToolTip_audioSwitchButton");
            tooltip.SetLocalizedTooltip(spellingTestButton, "txtToolTip_spellingTestButton");
            tooltip.SetLocalizedTooltip(readingTestButton, "txtToolTip_readingTestButton");
            tooltip.SetLocalizedTooltip(removeLectorButton, "txtToolTip_removeLectorButton");
            tooltip.SetLocalizedTooltip(nextGroupButton, "txtToolTip_nextGroupButton");
            tooltip.SetLocalizedTooltip(audioLectorPCButton, "txtToolTip_audioLectorPCButton");
            tooltip.SetLocalizedTooltip(openGroupList, "txtToolTip_openGroupList");
            tooltip.SetLocalizedTooltip(organizeClassLayoutButton, "txtToolTip_organizeClassLayoutButton");
            tooltip.SetLocalizedTooltip(audioLectorMirrorTeacher, "txtToolTip_audioLectorMirrorTeacher");
            tooltip.SetLocalizedTooltip(mirrorLector, "txtToolTip_mirrorLector");
            tooltip.SetLocalizedTooltip(resetClassLayoutButton, "txtToolTip_resetClassLayoutButton");
            tooltip.SetLocalizedTooltip(sizeSwitchButton, "txtToolTip_sizeSwitchButton");

            tooltip.SetLocalizedTooltip(modeSelfPCButton, "txtToolTip_modeSelfPCButton");
            tooltip.SetLocalizedTooltip(ToggleMicInSelfPCButton, "txtToolTip_toggleMicInSelfPCButton");
            tooltip.SetLocalizedTooltip(lectorHelpButton, "txtToolTip_toggleTeacherHelp");
        }

        /// <summary>
        /// Runs the view-model command that toggles the microphone in self-PC mode; its Set is
        /// refreshed in RefreshState.
        /// </summary>
        private void ToggleMicInSelfPCButton_Click(object sender, EventArgs e)
        {
            ViewModel.CmdToggleMicInSelfPcMode.Execute();
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Outer audio box. It contains groupBox8 (lector row), groupBox7 (B row) and groupBox6 (A
        /// row).
        /// </summary>
        private GroupBox groupBox5;
        private GroupBox groupBox8;
        private ImageButton audioLectorChannel3Button;
        private ImageButton audioLectorChannel1Button;
        private ImageButton audioLectorChannel2Button;
        private GroupBox groupBox7;
        private ImageButton audioBPCButton;
        private ImageButton audioBChannel3Button;
        private ImageButton audioBChannel1Button;
        private ImageButton audioBChannel2Button;
        private ImageButton audioBAddLectorButton;
        private GroupBox groupBox6;
        private ImageButton audioAPCButton;
        private ImageButton audioAChannel3Button;
        private ImageButton audioAChannel1Button;
        private ImageButton audioAChannel2Button;
        private ImageButton audioAAddLectorButton;
        /// <summary>
        /// Subtask box. Its only child is subTaskTabControl, docked to fill it.
        /// </summary>
        private GroupBox groupBox4;
        /// <summary>
        /// Top task box. It holds the three mode sub-boxes plus the reset and self-PC buttons.
        /// </summary>
        private GroupBox Tasks;
        private ImageButton modeManualButton;
        private ImageButton modeRecordButton;
        private ImageButton modeResetButton;
        private GroupBox groupBox1;
        private ImageButton modeGroups4Button;
        private ImageButton modeGroups3Button;
        private ImageButton modeGroups2Button;
        private GroupBox groupBox3;
        private ImageButton modeLectorButton;
        private ImageButton modeConvButton;
        private GroupBox groupBox2;
        private ImageButton modeReadAllButton;
        private ImageButton modeReadOneButton;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage1;
        private ImageButton groupsRandomButton;
        private ImageButton groupsAlternantButton;
        private ImageButton groupsAdjacentButton;
        private ImageButton groupSwitchButton;
        private ImageButton audioSwitchButton;
        private ImageButton spellingTestButton;
        private ImageButton readingTestButton;
        private ImageButton removeLectorButton;
        /// <summary>
        /// Page container whose selected index, set through ShowOnlyOneTab, decides which row of
        /// subtask buttons is visible.
        /// </summary>
        private HiddenTabControl subTaskTabControl;
        private TabPage tabPage7;
        private ImageButton nextGroupButton;
        private ImageButton audioLectorPCButton;
        private TabPage tabPage6;
        private ImageButton openGroupList;
        private ImageButton organizeClassLayoutButton;
        private ImageButton audioLectorMirrorTeacher;
        private TabPage tabPage8;
        private ImageButton mirrorLector;
        private ImageButton resetClassLayoutButton;
        private ImageButton sizeSwitchButton;
        private ImageButton modeRecordButtonCopy;
        private ImageButton modeSelfPCButton;
        private TabPage tabPage9;
        private ImageButton ToggleMicInSelfPCButton;
        private ImageButton lectorHelpButton;
        private Panel panel1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null here and only the
            // base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires each Click to the handlers above. A
        /// button's handler here must match the sender branches in its handler, or clicks will
        /// throw. Every ImageButton is 60 by 60 with TabStop off, and takes its look from
        /// BaseImageName and a resource image.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskPanel));
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.Tasks = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.audioLectorMirrorTeacher = new BelvoNor.ImageButton();
            this.audioLectorPCButton = new BelvoNor.ImageButton();
            this.audioLectorChannel3Button = new BelvoNor.ImageButton();
            this.audioLectorChannel1Button = new BelvoNor.ImageButton();
            this.audioLectorChannel2Button = new BelvoNor.ImageButton();
            this.audioBPCButton = new BelvoNor.ImageButton();
            this.audioBChannel3Button = new BelvoNor.ImageButton();
            this.audioBChannel1Button = new BelvoNor.ImageButton();
            this.audioBChannel2Button = new BelvoNor.ImageButton();
            this.audioBAddLectorButton = new BelvoNor.ImageButton();
            this.audioAPCButton = new BelvoNor.ImageButton();
            this.audioAChannel3Button = new BelvoNor.ImageButton();
            this.audioAChannel1Button = new BelvoNor.ImageButton();
            this.audioAChannel2Button = new BelvoNor.ImageButton();
            this.audioAAddLectorButton = new BelvoNor.ImageButton();
            this.subTaskTabControl = new BelvoNor.Components.HiddenTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupsRandomButton = new BelvoNor.ImageButton();
            this.groupsAlternantButton = new BelvoNor.ImageButton();
            this.groupsAdjacentButton = new BelvoNor.ImageButton();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.nextGroupButton = new BelvoNor.ImageButton();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lectorHelpButton = new BelvoNor.ImageButton();
            this.groupSwitchButton = new BelvoNor.ImageButton();
            this.audioSwitchButton = new BelvoNor.ImageButton();
            this.spellingTestButton = new BelvoNor.ImageButton();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.readingTestButton = new BelvoNor.ImageButton();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.modeRecordButtonCopy = new BelvoNor.ImageButton();
            this.removeLectorButton = new BelvoNor.ImageButton();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.sizeSwitchButton = new BelvoNor.ImageButton();
            this.resetClassLayoutButton = new BelvoNor.ImageButton();
            this.openGroupList = new BelvoNor.ImageButton();
            this.organizeClassLayoutButton = new BelvoNor.ImageButton();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.modeRecordButton = new BelvoNor.ImageButton();
            this.mirrorLector = new BelvoNor.ImageButton();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.ToggleMicInSelfPCButton = new BelvoNor.ImageButton();
            this.modeSelfPCButton = new BelvoNor.ImageButton();
            this.modeResetButton = new BelvoNor.ImageButton();
            this.modeManualButton = new BelvoNor.ImageButton();
            this.modeGroups4Button = new BelvoNor.ImageButton();
            this.modeGroups3Button = new BelvoNor.ImageButton();
            this.modeGroups2Button = new BelvoNor.ImageButton();
            this.modeLectorButton = new BelvoNor.ImageButton();
            this.modeConvButton = new BelvoNor.ImageButton();
            this.modeReadAllButton = new BelvoNor.ImageButton();
            this.modeReadOneButton = new BelvoNor.ImageButton();
            this.groupBox5.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.Tasks.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.audioLectorMirrorTeacher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioLectorPCButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioLectorChannel3Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioLectorChannel1Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioLectorChannel2Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioBPCButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioBChannel3Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioBChannel1Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioBChannel2Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioBAddLectorButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioAPCButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioAChannel3Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioAChannel1Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioAChannel2Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioAAddLectorButton)).BeginInit();
            this.subTaskTabControl.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupsRandomButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsAlternantButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsAdjacentButton)).BeginInit();
            this.tabPage7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nextGroupButton)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lectorHelpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSwitchButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioSwitchButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spellingTestButton)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.readingTestButton)).BeginInit();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modeRecordButtonCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.removeLectorButton)).BeginInit();
            this.tabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sizeSwitchButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resetClassLayoutButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.openGroupList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.organizeClassLayoutButton)).BeginInit();
            this.tabPage8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modeRecordButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mirrorLector)).BeginInit();
            this.tabPage9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToggleMicInSelfPCButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeSelfPCButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeResetButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeManualButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeGroups4Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeGroups3Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeGroups2Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeLectorButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeConvButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeReadAllButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeReadOneButton)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.groupBox5.Controls.Add(this.groupBox8);
            this.groupBox5.Controls.Add(this.groupBox7);
            this.groupBox5.Controls.Add(this.groupBox6);
            this.groupBox5.ForeColor = System.Drawing.SystemColors.Info;
            this.groupBox5.Location = new System.Drawing.Point(1, 277);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.groupBox5.Size = new System.Drawing.Size(378, 271);
            this.groupBox5.TabIndex = 13;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "_Audio";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.audioLectorMirrorTeacher);
            this.groupBox8.Controls.Add(this.audioLectorPCButton);
            this.groupBox8.Controls.Add(this.audioLectorChannel3Button);
            this.groupBox8.Controls.Add(this.audioLectorChannel1Button);
            this.groupBox8.Controls.Add(this.audioLectorChannel2Button);
            this.groupBox8.ForeColor = System.Drawing.SystemColors.Info;
            this.groupBox8.Location = new System.Drawing.Point(9, 182);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox8.Size = new System.Drawing.Size(355, 80);
            this.groupBox8.TabIndex = 16;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "_Kanał audio lektora";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.audioBPCButton);
            this.groupBox7.Controls.Add(this.audioBChannel3Button);
            this.groupBox7.Controls.Add(this.audioBChannel1Button);
            this.groupBox7.Controls.Add(this.audioBChannel2Button);
            this.groupBox7.Controls.Add(this.audioBAddLectorButton);
            this.groupBox7.ForeColor = System.Drawing.SystemColors.Info;
            this.groupBox7.Location = new System.Drawing.Point(9, 96);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox7.Size = new System.Drawing.Size(355, 80);
            this.groupBox7.TabIndex = 11;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "_Kanał audio B";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.audioAPCButton);
            this.groupBox6.Controls.Add(this.audioAChannel3Button);
            this.groupBox6.Controls.Add(this.audioAChannel1Button);
            this.groupBox6.Controls.Add(this.audioAChannel2Button);
            this.groupBox6.Controls.Add(this.audioAAddLectorButton);
            this.groupBox6.ForeColor = System.Drawing.SystemColors.Info;
            this.groupBox6.Location = new System.Drawing.Point(9, 12);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox6.Size = new System.Drawing.Size(355, 80);
            this.groupBox6.TabIndex = 10;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "_Kanał audio A";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.groupBox4.Controls.Add(this.subTaskTabControl);
            this.groupBox4.ForeColor = System.Drawing.SystemColors.Info;
            this.groupBox4.Location = new System.Drawing.Point(0, 194);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox4.Size = new System.Drawing.Size(380, 80);
            this.groupBox4.TabIndex = 12;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "_Podzadania";
            // 
            // Tasks
            // 
            this.Tasks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.Tasks.Controls.Add(this.modeSelfPCButton);
            this.Tasks.Controls.Add(this.modeResetButton);
            this.Tasks.Controls.Add(this.groupBox1);
            this.Tasks.Controls.Add(this.groupBox3);
            this.Tasks.Controls.Add(this.groupBox2);
            this.Tasks.ForeColor = System.Drawing.SystemColors.Info;
            this.Tasks.Location = new System.Drawing.Point(0, 0);
            this.Tasks.Name = "Tasks";
            this.Tasks.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Tasks.Size = new System.Drawing.Size(380, 187);
            this.Tasks.TabIndex = 11;
            this.Tasks.TabStop = false;
            this.Tasks.Text = "_Zadania";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.modeManualButton);
            this.groupBox1.Controls.Add(this.modeGroups4Button);
            this.groupBox1.Controls.Add(this.modeGroups3Button);
            this.groupBox1.Controls.Add(this.modeGroups2Button);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.Info;
            this.groupBox1.Location = new System.Drawing.Point(5, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox1.Size = new System.Drawing.Size(295, 80);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "_Grupy konwersacyjne";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.modeLectorButton);
            this.groupBox3.Controls.Add(this.modeConvButton);
            this.groupBox3.ForeColor = System.Drawing.SystemColors.Info;
            this.groupBox3.Location = new System.Drawing.Point(155, 96);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox3.Size = new System.Drawing.Size(145, 80);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "_Fun. lektora";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.modeReadAllButton);
            this.groupBox2.Controls.Add(this.modeReadOneButton);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.Info;
            this.groupBox2.Location = new System.Drawing.Point(5, 96);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox2.Size = new System.Drawing.Size(145, 80);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "_Fun. czytania";
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(334, 211);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(43, 31);
            this.panel1.TabIndex = 17;
            // 
            // audioLectorMirrorTeacher
            // 
            this.audioLectorMirrorTeacher.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.audioLectorMirrorTeacher.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("audioLectorMirrorTeacher.BackgroundImage")));
            this.audioLectorMirrorTeacher.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.audioLectorMirrorTeacher.BaseImageName = "load";
            this.audioLectorMirrorTeacher.Location = new System.Drawing.Point(279, 17);
            this.audioLectorMirrorTeacher.Name = "audioLectorMirrorTeacher";
            this.audioLectorMirrorTeacher.Set = false;
            this.audioLectorMirrorTeacher.Size = new System.Drawing.Size(60, 60);
            this.audioLectorMirrorTeacher.TabIndex = 18;
            this.audioLectorMirrorTeacher.TabStop = false;
            this.audioLectorMirrorTeacher.Visible = false;
            this.audioLectorMirrorTeacher.Click += new System.EventHandler(this.audioLector_Click);
            // 
            // audioLectorPCButton
            // 
            this.audioLectorPCButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.audioLectorPCButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("audioLectorPCButton.BackgroundImage")));
            this.audioLectorPCButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.audioLectorPCButton.BaseImageName = "computer";
            this.audioLectorPCButton.Location = new System.Drawing.Point(15, 17);
            this.audioLectorPCButton.Name = "audioLectorPCButton";
            this.audioLectorPCButton.Set = false;
            this.audioLectorPCButton.Size = new System.Drawing.Size(60, 60);
            this.audioLectorPCButton.TabIndex = 17;
            this.audioLectorPCButton.TabStop = false;
            this.audioLectorPCButton.Click += new System.EventHandler(this.audioLector_Click);
            // 
            // audioLectorChannel3Button
            // 
            this.audioLectorChannel3Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.audioLectorChannel3Button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("audioLectorChannel3Button.BackgroundImage")));
            this.audioLectorChannel3Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.audioLectorChannel3Button.BaseImageName = "aux1";
            this.audioLectorChannel3Button.Location = new System.Drawing.Point(213, 17);
            this.audioLectorChannel3Button.Name = "audioLectorChannel3Button";
            this.audioLectorChannel3Button.Set = false;
            this.audioLectorChannel3Button.Size = new System.Drawing.Size(60, 60);
            this.audioLectorChannel3Button.TabIndex = 14;
            this.audioLectorChannel3Button.TabStop = false;
            this.audioLectorChannel3Button.Click += new System.EventHandler(this.audioLector_Click);
            // 
            // audioLectorChannel1Button
            // 
            this.audioLectorChannel1Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.audioLectorChannel1Button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("audioLectorChannel1Button.BackgroundImage")));
            this.audioLectorChannel1Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.audioLectorChannel1Button.BaseImageName = "aux3";
            this.audioLectorChannel1Button.Location = new System.Drawing.Point(81, 17);
            this.audioLectorChannel1Button.Name = "audioLectorChannel1Button";
            this.audioLectorChannel1Button.Set = false;
            this.audioLectorChannel1Button.Size = new System.Drawing.Size(60, 60);
            this.audioLectorChannel1Button.TabIndex = 12;
            this.audioLectorChannel1Button.TabStop = false;
            this.audioLectorChannel1Button.Click += new System.EventHandler(this.audioLector_Click);
            // 
            // audioLectorChannel2Button
            // 
            this.audioLectorChannel2Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.audioLectorChannel2Button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("audioLectorChannel2Button.BackgroundImage")));
            this.audioLectorChannel2Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.audioLectorChannel2Button.BaseImageName = "aux2";
            this.audioLectorChannel2Button.Location = new System.Drawing.Point(147, 17);
            this.audioLectorChannel2Button.Name = "audioLectorChannel2Button";
            this.audioLectorChannel2Button.Set = false;
            this.audioLectorChannel2Button.Size = new System.Drawing.Size(60, 60);
            this.audioLectorChannel2Button.TabIndex = 13;
            this.audioLectorChannel2Button.TabStop = false;
            this.audioLectorChannel2Button.Click += new System.EventHandler(this.audioLector_Click);
            // 
            // audioBPCButton
            // 
            this.audioBPCButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.audioBPCButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("audioBPCButton.BackgroundImage")));
            this.audioBPCButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.audioBPCButton.BaseImageName = "computer";
            this.audioBPCButton.Location = new System.Drawing.Point(15, 17);
            this.audioBPCButton.Name = "audioBPCButton";
            this.audioBPCButton.Set = false;
            this.audioBPCButton.Size = new System.Drawing.Size(60, 60);
            this.audioBPCButton.TabIndex = 11;
            this.audioBPCButton.TabStop = false;
            this.audioBPCButton.Click += new System.EventHandler(this.audioB_Click);
            // 
            // audioBChannel3Button
            // 
            this.audioBChannel3Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.audioBChannel3Button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("audioBChannel3Button.BackgroundImage")));
            this.audioBChannel3Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.audioBChannel3Button.BaseImageName = "aux1";
            this.audioBChannel3Button.Location = new System.Drawing.Point(213, 17);
            this.audioBChannel3Button.Name = "audioBChannel3Button";
            this.audioBChannel3Button.Set = false;
            this.audioBChannel3Button.Size = new System.Drawing.Size(60, 60);
            this.audioBChannel3Button.TabIndex = 14;
            this.audioBChannel3Button.TabStop = false;
            this.audioBChannel3Button.Click += new System.EventHandler(this.audioB_Click);
            // 
            // audioBChannel1Button
            // 
            this.audioBChannel1Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.audioBChannel1Button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("audioBChannel1Button.BackgroundImage")));
            this.audioBChannel1Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.audioBChannel1Button.BaseImageName = "aux3";
            this.audioBChannel1Button.Location = new System.Drawing.Point(81, 17);
            this.audioBChannel1Button.Name = "audioBChannel1Button";
            this.audioBChannel1Button.Set = false;
            this.audioBChannel1Button.Size = new System.Drawing.Size(60, 60);
            this.audioBChannel1Button.TabIndex = 12;
            this.audioBChannel1Button.TabStop = false;
            this.audioBChannel1Button.Click += new System.EventHandler(this.audioB_Click);
            // 
            // audioBChannel2Button
            // 
            this.audioBChannel2Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.audioBChannel2Button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("audioBChannel2Button.BackgroundImage")));
            this.audioBChannel2Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.audioBChannel2Button.BaseImageName = "aux2";
            this.audioBChannel2Button.Location = new System.Drawing.Point(147, 17);
            this.audioBChannel2Button.Name = "audioBChannel2Button";
            this.audioBChannel2Button.Set = false;
            this.audioBChannel2Button.Size = new System.Drawing.Size(60, 60);
            this.audioBChannel2Button.TabIndex = 13;
            this.audioBChannel2Button.TabStop = false;
            this.audioBChannel2Button.Click += new System.EventHandler(this.audioB_Click);
            // 
            // audioBAddLectorButton
            // 
            this.audioBAddLectorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.audioBAddLectorButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("audioBAddLectorButton.BackgroundImage")));
            this.audioBAddLectorButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.audioBAddLectorButton.BaseImageName = "addToPath";
            this.audioBAddLectorButton.Location = new System.Drawing.Point(279, 17);
            this.audioBAddLectorButton.Name = "audioBAddLectorButton";
            this.audioBAddLectorButton.Set = false;
            this.audioBAddLectorButton.Size = new System.Drawing.Size(60, 60);
            this.audioBAddLectorButton.TabIndex = 15;
            this.audioBAddLectorButton.TabStop = false;
            this.audioBAddLectorButton.Click += new System.EventHandler(this.audioB_Click);
            // 
            // audioAPCButton
            // 
            this.audioAPCButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.audioAPCButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("audioAPCButton.BackgroundImage")));
            this.audioAPCButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.audioAPCButton.BaseImageName = "computer";
            this.audioAPCButton.Location = new System.Drawing.Point(15, 17);
            this.audioAPCButton.Name = "audioAPCButton";
            this.audioAPCButton.Set = false;
            this.audioAPCButton.Size = new System.Drawing.Size(60, 60);
            this.audioAPCButton.TabIndex = 11;
            this.audioAPCButton.TabStop = false;
            this.audioAPCButton.Click += new System.EventHandler(this.audioA_Click);
            // 
            // audioAChannel3Button
            // 
            this.audioAChannel3Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.audioAChannel3Button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("audioAChannel3Button.BackgroundImage")));
            this.audioAChannel3Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.audioAChannel3Button.BaseImageName = "aux1";
            this.audioAChannel3Button.Location = new System.Drawing.Point(213, 17);
            this.audioAChannel3Button.Name = "audioAChannel3Button";
            this.audioAChannel3Button.Set = false;
            this.audioAChannel3Button.Size = new System.Drawing.Size(60, 60);
            this.audioAChannel3Button.TabIndex = 14;
            this.audioAChannel3Button.TabStop = false;
            this.audioAChannel3Button.Click += new System.EventHandler(this.audioA_Click);
            // 
            // audioAChannel1Button
            // 
            this.audioAChannel1Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.audioAChannel1Button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("audioAChannel1Button.BackgroundImage")));
            this.audioAChannel1Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.audioAChannel1Button.BaseImageName = "aux3";
            this.audioAChannel1Button.Location = new System.Drawing.Point(81, 17);
            this.audioAChannel1Button.Name = "audioAChannel1Button";
            this.audioAChannel1Button.Set = false;
            this.audioAChannel1Button.Size = new System.Drawing.Size(60, 60);
            this.audioAChannel1Button.TabIndex = 12;
            this.audioAChannel1Button.TabStop = false;
            this.audioAChannel1Button.Click += new System.EventHandler(this.audioA_Click);
            // 
            // audioAChannel2Button
            // 
            this.audioAChannel2Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.audioAChannel2Button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("audioAChannel2Button.BackgroundImage")));
            this.audioAChannel2Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.audioAChannel2Button.BaseImageName = "aux2";
            this.audioAChannel2Button.Location = new System.Drawing.Point(147, 17);
            this.audioAChannel2Button.Name = "audioAChannel2Button";
            this.audioAChannel2Button.Set = false;
            this.audioAChannel2Button.Size = new System.Drawing.Size(60, 60);
            this.audioAChannel2Button.TabIndex = 13;
            this.audioAChannel2Button.TabStop = false;
            this.audioAChannel2Button.Click += new System.EventHandler(this.audioA_Click);
            // 
            // audioAAddLectorButton
            // 
            this.audioAAddLectorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.audioAAddLectorButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("audioAAddLectorButton.BackgroundImage")));
            this.audioAAddLectorButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.audioAAddLectorButton.BaseImageName = "addToPath";
            this.audioAAddLectorButton.Location = new System.Drawing.Point(279, 17);
            this.audioAAddLectorButton.Name = "audioAAddLectorButton";
            this.audioAAddLectorButton.Set = false;
            this.audioAAddLectorButton.Size = new System.Drawing.Size(60, 60);
            this.audioAAddLectorButton.TabIndex = 15;
            this.audioAAddLectorButton.TabStop = false;
            this.audioAAddLectorButton.Click += new System.EventHandler(this.audioA_Click);
            // 
            // subTaskTabControl
            // 
            this.subTaskTabControl.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.subTaskTabControl.Controls.Add(this.tabPage1);
            this.subTaskTabControl.Controls.Add(this.tabPage2);
            this.subTaskTabControl.Controls.Add(this.tabPage7);
            this.subTaskTabControl.Controls.Add(this.tabPage3);
            this.subTaskTabControl.Controls.Add(this.tabPage4);
            this.subTaskTabControl.Controls.Add(this.tabPage5);
            this.subTaskTabControl.Controls.Add(this.tabPage6);
            this.subTaskTabControl.Controls.Add(this.tabPage8);
            this.subTaskTabControl.Controls.Add(this.tabPage9);
            this.subTaskTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subTaskTabControl.ItemSize = new System.Drawing.Size(10, 20);
            this.subTaskTabControl.Location = new System.Drawing.Point(3, 16);
            this.subTaskTabControl.Name = "subTaskTabControl";
            this.subTaskTabControl.Padding = new System.Drawing.Point(0, 0);
            this.subTaskTabControl.SelectedIndex = 0;
            this.subTaskTabControl.Size = new System.Drawing.Size(374, 61);
            this.subTaskTabControl.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(366, 33);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "0";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.tabPage2.Controls.Add(this.groupsRandomButton);
            this.tabPage2.Controls.Add(this.groupsAlternantButton);
            this.tabPage2.Controls.Add(this.groupsAdjacentButton);
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(366, 33);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "1";
            this.tabPage2.Click += new System.EventHandler(this.tabPage2_Click);
            // 
            // groupsRandomButton
            // 
            this.groupsRandomButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupsRandomButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupsRandomButton.BackgroundImage")));
            this.groupsRandomButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupsRandomButton.BaseImageName = "random";
            this.groupsRandomButton.Location = new System.Drawing.Point(144, 0);
            this.groupsRandomButton.Name = "groupsRandomButton";
            this.groupsRandomButton.Set = false;
            this.groupsRandomButton.Size = new System.Drawing.Size(60, 60);
            this.groupsRandomButton.TabIndex = 17;
            this.groupsRandomButton.TabStop = false;
            this.groupsRandomButton.Click += new System.EventHandler(this.groupSelectionButton_Click);
            // 
            // groupsAlternantButton
            // 
            this.groupsAlternantButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupsAlternantButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupsAlternantButton.BackgroundImage")));
            this.groupsAlternantButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupsAlternantButton.BaseImageName = "alternately";
            this.groupsAlternantButton.Location = new System.Drawing.Point(78, 0);
            this.groupsAlternantButton.Name = "groupsAlternantButton";
            this.groupsAlternantButton.Set = false;
            this.groupsAlternantButton.Size = new System.Drawing.Size(60, 60);
            this.groupsAlternantButton.TabIndex = 16;
            this.groupsAlternantButton.TabStop = false;
            this.groupsAlternantButton.Click += new System.EventHandler(this.groupSelectionButton_Click);
            // 
            // groupsAdjacentButton
            // 
            this.groupsAdjacentButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupsAdjacentButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupsAdjacentButton.BackgroundImage")));
            this.groupsAdjacentButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupsAdjacentButton.BaseImageName = "tile";
            this.groupsAdjacentButton.Location = new System.Drawing.Point(12, 0);
            this.groupsAdjacentButton.Name = "groupsAdjacentButton";
            this.groupsAdjacentButton.Set = false;
            this.groupsAdjacentButton.Size = new System.Drawing.Size(60, 60);
            this.groupsAdjacentButton.TabIndex = 15;
            this.groupsAdjacentButton.TabStop = false;
            this.groupsAdjacentButton.Click += new System.EventHandler(this.groupSelectionButton_Click);
            // 
            // tabPage7
            // 
            this.tabPage7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.tabPage7.Controls.Add(this.nextGroupButton);
            this.tabPage7.Location = new System.Drawing.Point(4, 24);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(366, 33);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "2";
            // 
            // nextGroupButton
            // 
            this.nextGroupButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nextGroupButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("nextGroupButton.BackgroundImage")));
            this.nextGroupButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.nextGroupButton.BaseImageName = "next";
            this.nextGroupButton.Location = new System.Drawing.Point(12, 0);
            this.nextGroupButton.Name = "nextGroupButton";
            this.nextGroupButton.Set = false;
            this.nextGroupButton.Size = new System.Drawing.Size(60, 60);
            this.nextGroupButton.TabIndex = 15;
            this.nextGroupButton.TabStop = false;
            this.nextGroupButton.Click += new System.EventHandler(this.groupSelectionButton_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.tabPage3.Controls.Add(this.lectorHelpButton);
            this.tabPage3.Controls.Add(this.groupSwitchButton);
            this.tabPage3.Controls.Add(this.audioSwitchButton);
            this.tabPage3.Controls.Add(this.spellingTestButton);
            this.tabPage3.Location = new System.Drawing.Point(4, 24);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(366, 33);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "3";
            // 
            // lectorHelpButton
            // 
            this.lectorHelpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lectorHelpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lectorHelpButton.BackgroundImage")));
            this.lectorHelpButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.lectorHelpButton.BaseImageName = "lecturer_mode2";
            this.lectorHelpButton.Location = new System.Drawing.Point(144, 0);
            this.lectorHelpButton.Name = "lectorHelpButton";
            this.lectorHelpButton.Set = false;
            this.lectorHelpButton.Size = new System.Drawing.Size(60, 60);
            this.lectorHelpButton.TabIndex = 17;
            this.lectorHelpButton.TabStop = false;
            this.lectorHelpButton.Click += new System.EventHandler(this.groupOptionsButton_Click);
            // 
            // groupSwitchButton
            // 
            this.groupSwitchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupSwitchButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupSwitchButton.BackgroundImage")));
            this.groupSwitchButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupSwitchButton.BaseImageName = "switch1";
            this.groupSwitchButton.Location = new System.Drawing.Point(210, 0);
            this.groupSwitchButton.Name = "groupSwitchButton";
            this.groupSwitchButton.Set = false;
            this.groupSwitchButton.Size = new System.Drawing.Size(60, 60);
            this.groupSwitchButton.TabIndex = 16;
            this.groupSwitchButton.TabStop = false;
            this.groupSwitchButton.Visible = false;
            this.groupSwitchButton.Click += new System.EventHandler(this.groupOptionsButton_Click);
            // 
            // audioSwitchButton
            // 
            this.audioSwitchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.audioSwitchButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("audioSwitchButton.BackgroundImage")));
            this.audioSwitchButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.audioSwitchButton.BaseImageName = "switch1";
            this.audioSwitchButton.Location = new System.Drawing.Point(78, 0);
            this.audioSwitchButton.Name = "audioSwitchButton";
            this.audioSwitchButton.Set = false;
            this.audioSwitchButton.Size = new System.Drawing.Size(60, 60);
            this.audioSwitchButton.TabIndex = 15;
            this.audioSwitchButton.TabStop = false;
            this.audioSwitchButton.Click += new System.EventHandler(this.groupOptionsButton_Click);
            // 
            // spellingTestButton
            // 
            this.spellingTestButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spellingTestButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("spellingTestButton.BackgroundImage")));
            this.spellingTestButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.spellingTestButton.BaseImageName = "speeling_test";
            this.spellingTestButton.Location = new System.Drawing.Point(12, 0);
            this.spellingTestButton.Name = "spellingTestButton";
            this.spellingTestButton.Set = false;
            this.spellingTestButton.Size = new System.Drawing.Size(60, 60);
            this.spellingTestButton.TabIndex = 14;
            this.spellingTestButton.TabStop = false;
            this.spellingTestButton.Click += new System.EventHandler(this.groupOptionsButton_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.tabPage4.Controls.Add(this.readingTestButton);
            this.tabPage4.Location = new System.Drawing.Point(4, 24);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(366, 33);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "4";
            // 
            // readingTestButton
            // 
            this.readingTestButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.readingTestButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("readingTestButton.BackgroundImage")));
            this.readingTestButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.readingTestButton.BaseImageName = "reading_test";
            this.readingTestButton.Location = new System.Drawing.Point(12, 0);
            this.readingTestButton.Name = "readingTestButton";
            this.readingTestButton.Set = false;
            this.readingTestButton.Size = new System.Drawing.Size(60, 60);
            this.readingTestButton.TabIndex = 14;
            this.readingTestButton.TabStop = false;
            this.readingTestButton.Click += new System.EventHandler(this.readingTestButton_Click);
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.tabPage5.Controls.Add(this.modeRecordButtonCopy);
            this.tabPage5.Controls.Add(this.removeLectorButton);
            this.tabPage5.Location = new System.Drawing.Point(4, 24);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(366, 33);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "5";
            // 
            // modeRecordButtonCopy
            // 
            this.modeRecordButtonCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.modeRecordButtonCopy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modeRecordButtonCopy.BackgroundImage")));
            this.modeRecordButtonCopy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.modeRecordButtonCopy.BaseImageName = "record";
            this.modeRecordButtonCopy.Location = new System.Drawing.Point(78, 0);
            this.modeRecordButtonCopy.Name = "modeRecordButtonCopy";
            this.modeRecordButtonCopy.Set = false;
            this.modeRecordButtonCopy.Size = new System.Drawing.Size(60, 60);
            this.modeRecordButtonCopy.TabIndex = 16;
            this.modeRecordButtonCopy.TabStop = false;
            this.modeRecordButtonCopy.Click += new System.EventHandler(this.modeButton_Click);
            // 
            // removeLectorButton
            // 
            this.removeLectorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeLectorButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("removeLectorButton.BackgroundImage")));
            this.removeLectorButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.removeLectorButton.BaseImageName = "convTeacher";
            this.removeLectorButton.Location = new System.Drawing.Point(12, 0);
            this.removeLectorButton.Name = "removeLectorButton";
            this.removeLectorButton.Set = false;
            this.removeLectorButton.Size = new System.Drawing.Size(60, 60);
            this.removeLectorButton.TabIndex = 15;
            this.removeLectorButton.TabStop = false;
            this.removeLectorButton.Click += new System.EventHandler(this.removeLectorButton_Click);
            // 
            // tabPage6
            // 
            this.tabPage6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.tabPage6.Controls.Add(this.sizeSwitchButton);
            this.tabPage6.Controls.Add(this.resetClassLayoutButton);
            this.tabPage6.Controls.Add(this.openGroupList);
            this.tabPage6.Controls.Add(this.organizeClassLayoutButton);
            this.tabPage6.Location = new System.Drawing.Point(4, 24);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(366, 33);
            this.tabPage6.TabIndex = 7;
            this.tabPage6.Text = "6";
            // 
            // sizeSwitchButton
            // 
            this.sizeSwitchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sizeSwitchButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sizeSwitchButton.BackgroundImage")));
            this.sizeSwitchButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.sizeSwitchButton.BaseImageName = "smallSize";
            this.sizeSwitchButton.Location = new System.Drawing.Point(211, 0);
            this.sizeSwitchButton.Name = "sizeSwitchButton";
            this.sizeSwitchButton.Set = false;
            this.sizeSwitchButton.Size = new System.Drawing.Size(60, 60);
            this.sizeSwitchButton.TabIndex = 21;
            this.sizeSwitchButton.TabStop = false;
            this.sizeSwitchButton.Click += new System.EventHandler(this.sizeSwitchButton_Click);
            // 
            // resetClassLayoutButton
            // 
            this.resetClassLayoutButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.resetClassLayoutButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resetClassLayoutButton.BackgroundImage")));
            this.resetClassLayoutButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.resetClassLayoutButton.BaseImageName = "undo";
            this.resetClassLayoutButton.Location = new System.Drawing.Point(144, 0);
            this.resetClassLayoutButton.Name = "resetClassLayoutButton";
            this.resetClassLayoutButton.Set = false;
            this.resetClassLayoutButton.Size = new System.Drawing.Size(60, 60);
            this.resetClassLayoutButton.TabIndex = 20;
            this.resetClassLayoutButton.TabStop = false;
            this.resetClassLayoutButton.Click += new System.EventHandler(this.resetClassLayoutButton_Click);
            // 
            // openGroupList
            // 
            this.openGroupList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.openGroupList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("openGroupList.BackgroundImage")));
            this.openGroupList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.openGroupList.BaseImageName = "edit_class";
            this.openGroupList.Location = new System.Drawing.Point(12, 0);
            this.openGroupList.Name = "openGroupList";
            this.openGroupList.Set = false;
            this.openGroupList.Size = new System.Drawing.Size(60, 60);
            this.openGroupList.TabIndex = 19;
            this.openGroupList.TabStop = false;
            this.openGroupList.Click += new System.EventHandler(this.openGroupList_Click);
            // 
            // organizeClassLayoutButton
            // 
            this.organizeClassLayoutButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.organizeClassLayoutButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("organizeClassLayoutButton.BackgroundImage")));
            this.organizeClassLayoutButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.organizeClassLayoutButton.BaseImageName = "begin_revert";
            this.organizeClassLayoutButton.Location = new System.Drawing.Point(78, 0);
            this.organizeClassLayoutButton.Name = "organizeClassLayoutButton";
            this.organizeClassLayoutButton.Set = false;
            this.organizeClassLayoutButton.Size = new System.Drawing.Size(60, 60);
            this.organizeClassLayoutButton.TabIndex = 18;
            this.organizeClassLayoutButton.TabStop = false;
            this.organizeClassLayoutButton.Click += new System.EventHandler(this.organizeClassLayoutButton_Click);
            // 
            // tabPage8
            // 
            this.tabPage8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.tabPage8.Controls.Add(this.modeRecordButton);
            this.tabPage8.Controls.Add(this.mirrorLector);
            this.tabPage8.ForeColor = System.Drawing.SystemColors.Control;
            this.tabPage8.Location = new System.Drawing.Point(4, 24);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(366, 33);
            this.tabPage8.TabIndex = 8;
            this.tabPage8.Text = "7";
            // 
            // modeRecordButton
            // 
            this.modeRecordButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.modeRecordButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modeRecordButton.BackgroundImage")));
            this.modeRecordButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.modeRecordButton.BaseImageName = "record";
            this.modeRecordButton.Location = new System.Drawing.Point(78, 0);
            this.modeRecordButton.Name = "modeRecordButton";
            this.modeRecordButton.Set = false;
            this.modeRecordButton.Size = new System.Drawing.Size(60, 60);
            this.modeRecordButton.TabIndex = 13;
            this.modeRecordButton.TabStop = false;
            this.modeRecordButton.Click += new System.EventHandler(this.modeButton_Click);
            // 
            // mirrorLector
            // 
            this.mirrorLector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mirrorLector.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mirrorLector.BackgroundImage")));
            this.mirrorLector.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.mirrorLector.BaseImageName = "load";
            this.mirrorLector.Location = new System.Drawing.Point(12, 0);
            this.mirrorLector.Name = "mirrorLector";
            this.mirrorLector.Set = false;
            this.mirrorLector.Size = new System.Drawing.Size(60, 60);
            this.mirrorLector.TabIndex = 19;
            this.mirrorLector.TabStop = false;
            this.mirrorLector.Visible = false;
            this.mirrorLector.Click += new System.EventHandler(this.mirrorLector_Click);
            // 
            // tabPage9
            // 
            this.tabPage9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.tabPage9.Controls.Add(this.ToggleMicInSelfPCButton);
            this.tabPage9.Location = new System.Drawing.Point(4, 24);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage9.Size = new System.Drawing.Size(366, 33);
            this.tabPage9.TabIndex = 9;
            this.tabPage9.Text = "8";
            // 
            // ToggleMicInSelfPCButton
            // 
            this.ToggleMicInSelfPCButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ToggleMicInSelfPCButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToggleMicInSelfPCButton.BackgroundImage")));
            this.ToggleMicInSelfPCButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ToggleMicInSelfPCButton.BaseImageName = "withMicrophone";
            this.ToggleMicInSelfPCButton.Location = new System.Drawing.Point(12, 0);
            this.ToggleMicInSelfPCButton.Name = "ToggleMicInSelfPCButton";
            this.ToggleMicInSelfPCButton.Set = false;
            this.ToggleMicInSelfPCButton.Size = new System.Drawing.Size(60, 60);
            this.ToggleMicInSelfPCButton.TabIndex = 20;
            this.ToggleMicInSelfPCButton.TabStop = false;
            this.ToggleMicInSelfPCButton.Click += new System.EventHandler(this.ToggleMicInSelfPCButton_Click);
            // 
            // modeSelfPCButton
            // 
            this.modeSelfPCButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.modeSelfPCButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modeSelfPCButton.BackgroundImage")));
            this.modeSelfPCButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.modeSelfPCButton.BaseImageName = "withComputer";
            this.modeSelfPCButton.Location = new System.Drawing.Point(307, 110);
            this.modeSelfPCButton.Name = "modeSelfPCButton";
            this.modeSelfPCButton.Set = false;
            this.modeSelfPCButton.Size = new System.Drawing.Size(60, 60);
            this.modeSelfPCButton.TabIndex = 17;
            this.modeSelfPCButton.TabStop = false;
            this.modeSelfPCButton.Click += new System.EventHandler(this.modeButton_Click);
            // 
            // modeResetButton
            // 
            this.modeResetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.modeResetButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modeResetButton.BackgroundImage")));
            this.modeResetButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.modeResetButton.BaseImageName = "reset";
            this.modeResetButton.Location = new System.Drawing.Point(307, 26);
            this.modeResetButton.Name = "modeResetButton";
            this.modeResetButton.Set = false;
            this.modeResetButton.Size = new System.Drawing.Size(60, 60);
            this.modeResetButton.TabIndex = 12;
            this.modeResetButton.TabStop = false;
            this.modeResetButton.Click += new System.EventHandler(this.modeButton_Click);
            // 
            // modeManualButton
            // 
            this.modeManualButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.modeManualButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modeManualButton.BackgroundImage")));
            this.modeManualButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.modeManualButton.BaseImageName = "groupsM";
            this.modeManualButton.Location = new System.Drawing.Point(229, 14);
            this.modeManualButton.Name = "modeManualButton";
            this.modeManualButton.Set = false;
            this.modeManualButton.Size = new System.Drawing.Size(60, 60);
            this.modeManualButton.TabIndex = 14;
            this.modeManualButton.TabStop = false;
            this.modeManualButton.Click += new System.EventHandler(this.modeButton_Click);
            // 
            // modeGroups4Button
            // 
            this.modeGroups4Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.modeGroups4Button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modeGroups4Button.BackgroundImage")));
            this.modeGroups4Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.modeGroups4Button.BaseImageName = "groups4";
            this.modeGroups4Button.Location = new System.Drawing.Point(146, 14);
            this.modeGroups4Button.Name = "modeGroups4Button";
            this.modeGroups4Button.Set = false;
            this.modeGroups4Button.Size = new System.Drawing.Size(60, 60);
            this.modeGroups4Button.TabIndex = 11;
            this.modeGroups4Button.TabStop = false;
            this.modeGroups4Button.Click += new System.EventHandler(this.modeButton_Click);
            // 
            // modeGroups3Button
            // 
            this.modeGroups3Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.modeGroups3Button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modeGroups3Button.BackgroundImage")));
            this.modeGroups3Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.modeGroups3Button.BaseImageName = "groups3";
            this.modeGroups3Button.Location = new System.Drawing.Point(80, 14);
            this.modeGroups3Button.Name = "modeGroups3Button";
            this.modeGroups3Button.Set = false;
            this.modeGroups3Button.Size = new System.Drawing.Size(60, 60);
            this.modeGroups3Button.TabIndex = 10;
            this.modeGroups3Button.TabStop = false;
            this.modeGroups3Button.Click += new System.EventHandler(this.modeButton_Click);
            // 
            // modeGroups2Button
            // 
            this.modeGroups2Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.modeGroups2Button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modeGroups2Button.BackgroundImage")));
            this.modeGroups2Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.modeGroups2Button.BaseImageName = "groups2";
            this.modeGroups2Button.Location = new System.Drawing.Point(14, 14);
            this.modeGroups2Button.Name = "modeGroups2Button";
            this.modeGroups2Button.Set = false;
            this.modeGroups2Button.Size = new System.Drawing.Size(60, 60);
            this.modeGroups2Button.TabIndex = 9;
            this.modeGroups2Button.TabStop = false;
            this.modeGroups2Button.Click += new System.EventHandler(this.modeButton_Click);
            // 
            // modeLectorButton
            // 
            this.modeLectorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.modeLectorButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modeLectorButton.BackgroundImage")));
            this.modeLectorButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.modeLectorButton.BaseImageName = "convAll";
            this.modeLectorButton.Location = new System.Drawing.Point(76, 14);
            this.modeLectorButton.Name = "modeLectorButton";
            this.modeLectorButton.Set = false;
            this.modeLectorButton.Size = new System.Drawing.Size(60, 60);
            this.modeLectorButton.TabIndex = 15;
            this.modeLectorButton.TabStop = false;
            this.modeLectorButton.Click += new System.EventHandler(this.modeButton_Click);
            // 
            // modeConvButton
            // 
            this.modeConvButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.modeConvButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modeConvButton.BackgroundImage")));
            this.modeConvButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.modeConvButton.BaseImageName = "conv";
            this.modeConvButton.Location = new System.Drawing.Point(10, 14);
            this.modeConvButton.Name = "modeConvButton";
            this.modeConvButton.Set = false;
            this.modeConvButton.Size = new System.Drawing.Size(60, 60);
            this.modeConvButton.TabIndex = 14;
            this.modeConvButton.TabStop = false;
            this.modeConvButton.Click += new System.EventHandler(this.modeButton_Click);
            // 
            // modeReadAllButton
            // 
            this.modeReadAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.modeReadAllButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modeReadAllButton.BackgroundImage")));
            this.modeReadAllButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.modeReadAllButton.BaseImageName = "readingAll";
            this.modeReadAllButton.Location = new System.Drawing.Point(80, 14);
            this.modeReadAllButton.Name = "modeReadAllButton";
            this.modeReadAllButton.Set = false;
            this.modeReadAllButton.Size = new System.Drawing.Size(60, 60);
            this.modeReadAllButton.TabIndex = 14;
            this.modeReadAllButton.TabStop = false;
            this.modeReadAllButton.Click += new System.EventHandler(this.modeButton_Click);
            // 
            // modeReadOneButton
            // 
            this.modeReadOneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.modeReadOneButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modeReadOneButton.BackgroundImage")));
            this.modeReadOneButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.modeReadOneButton.BaseImageName = "reading";
            this.modeReadOneButton.Location = new System.Drawing.Point(14, 14);
            this.modeReadOneButton.Name = "modeReadOneButton";
            this.modeReadOneButton.Set = false;
            this.modeReadOneButton.Size = new System.Drawing.Size(60, 60);
            this.modeReadOneButton.TabIndex = 13;
            this.modeReadOneButton.TabStop = false;
            this.modeReadOneButton.Click += new System.EventHandler(this.modeButton_Click);
            // 
            // TaskPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(189)))), ((int)(((byte)(227)))));
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.Tasks);
            this.MinimumSize = new System.Drawing.Size(380, 550);
            this.Name = "TaskPanel";
            this.Size = new System.Drawing.Size(380, 550);
            this.groupBox5.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.Tasks.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.audioLectorMirrorTeacher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioLectorPCButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioLectorChannel3Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioLectorChannel1Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioLectorChannel2Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioBPCButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioBChannel3Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioBChannel1Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioBChannel2Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioBAddLectorButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioAPCButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioAChannel3Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioAChannel1Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioAChannel2Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioAAddLectorButton)).EndInit();
            this.subTaskTabControl.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupsRandomButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsAlternantButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsAdjacentButton)).EndInit();
            this.tabPage7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nextGroupButton)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lectorHelpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSwitchButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioSwitchButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spellingTestButton)).EndInit();
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.readingTestButton)).EndInit();
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.modeRecordButtonCopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.removeLectorButton)).EndInit();
            this.tabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sizeSwitchButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resetClassLayoutButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.openGroupList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.organizeClassLayoutButton)).EndInit();
            this.tabPage8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.modeRecordButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mirrorLector)).EndInit();
            this.tabPage9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ToggleMicInSelfPCButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeSelfPCButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeResetButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeManualButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeGroups4Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeGroups3Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeGroups2Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeLectorButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeConvButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeReadAllButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeReadOneButton)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
