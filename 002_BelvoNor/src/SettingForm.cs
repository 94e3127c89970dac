/*
 * Shows and edits an OptionsVm's settings. The constructor builds the controls, loads localized
 * captions, subscribes to the view model's PropertyChanged, calls WindowShown, sets the indicator
 * ranges and then copies state in. Every change notification re-runs RefreshState, which rewrites
 * the indicators, the wireless check box and the serial box from the view model. Button and input
 * handlers only send commands or values to the view model, and the display follows through that
 * notification loop. The timer combo box is the exception: it is written only in the constructor
 * and on confirm.
 */
using System;
using System.Windows.Forms;
using Dalrenex.ViewModels;
using BelvoNor.DeviceHandleForms;
using BelvoNor.Lang;

namespace BelvoNor
{
    public partial class SettingForm : BaseForm
    {
        private OptionsVm _viewModel;
        /// <summary>
        /// Holds the last info dialog so a second one is not opened while the first still has a
        /// window handle.
        /// </summary>
        private InfoForm _infoForm;

        /// <summary>
        /// Replaces the placeholder captions set by the designer with text looked up by key. It
        /// must run after InitializeComponent has created the controls.
        /// </summary>
        private void LoadStaticText()
        {
            groupBox2.Text = LangManager.GetText("groupPcVolume");
            groupBox1.Text = LangManager.GetText("groupAux1Volume");
            groupBox3.Text = LangManager.GetText("groupAux2Volume");
            groupBox4.Text = LangManager.GetText("groupAux3Volume");
            groupBox5.Text = LangManager.GetText("groupSerialNumber");
            groupBox6.Text = LangManager.GetText("groupTimer");
            groupBox7.Text = LangManager.GetText("groupStudentMicVolume");
            groupBox8.Text = LangManager.GetText("groupTeacherMicVolume");
            teacherMicWireless.Text = LangManager.GetText("teacherWirelessMic");
            label1.Text = LangManager.GetText("labelCountDownTime");
            Text = LangManager.GetText("groupSettings");
        }

        public SettingForm(OptionsVm vm)
        {
            InitializeComponent();
            LoadStaticText();
            _viewModel = vm;
            _viewModel.PropertyChanged += viewModel_PropertyChanged;
            _viewModel.WindowShown();
            //progressive indicators' max values
            pcVolumeIndicator.MaxValue = _viewModel.BndMaxInputVolume;
            aux1VolumeIndicator.MaxValue = _viewModel.BndMaxInputVolume;
            aux2VolumeIndicator.MaxValue = _viewModel.BndMaxInputVolume;
            aux3VolumeIndicator.MaxValue = _viewModel.BndMaxInputVolume;
            studentMicVolumeIndicator.MaxValue = _viewModel.BndMaxMicInputVolume;
            teacherMicVolumeIndicator.MaxValue = _viewModel.BndMaxMicInputVolume;
            RefreshState();
            // Only here and on confirm, so a typed timer value survives other changes until then.
            timerComboBox.Text = _viewModel.BndTimerValue;
        }

        /// <summary>
        /// Ignores which property changed: any notification rewrites all bound controls.
        /// </summary>
        void viewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RefreshState();
        }
        #region state refersh
        /// <summary>
        /// Assigning Checked or the serial text here raises their change handlers when the value
        /// differs, and those handlers write the same value back to the view model.
        /// </summary>
        public void RefreshState()
        {
            pcVolumeIndicator.Value = _viewModel.BndAudioDeviceCVolumeValue;
            aux1VolumeIndicator.Value = _viewModel.BndAudioDeviceDVolumeValue;
            aux2VolumeIndicator.Value = _viewModel.BndAudioDeviceAVolumeValue;
            aux3VolumeIndicator.Value = _viewModel.BndAudioDeviceBVolumeValue;
            studentMicVolumeIndicator.Value = _viewModel.BndStudentMicInputVolume;
            teacherMicVolumeIndicator.Value = _viewModel.BndTeacherMicInputVolume;
            teacherMicWireless.Checked = _viewModel.BndWirelessTeacher;
            serialTextBox.Text = _viewModel.BndSerialNumber;
        }
        #endregion
        #region settings handlers
        /// <summary>
        /// On success the form closes, the view model releases its resources, and the application
        /// restarts so the new serial takes effect from a fresh start. On failure an error box
        /// owned by this form is shown.
        /// </summary>
        private void confirmSerialButton_Click(object sender, EventArgs e)
        {
            if (_viewModel.SerialConfirm())
            {
                MessageBox.Show(LangManager.GetText("txtKeyOk"), "brinoria D", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Close();
                _viewModel.CleanResources();
                Application.Restart();
            }
            else
                MessageBox.Show(this, LangManager.GetText("txtKeyNotOk"), "brinoria D", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        private void serialTextBox_TextChanged(object sender, EventArgs e)
        {
            _viewModel.BndSerialNumber = serialTextBox.Text;
        }

        /// <summary>
        /// Shared MouseDown handler for all four down buttons, as wired in InitializeComponent; the
        /// sender selects the command. Note the mapping: pc goes to C, aux1 to D, aux2 to A and
        /// aux3 to B. Any other sender throws. It acts on press, not on click.
        /// </summary>
        private void pcDownButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (sender == pcDownButton) _viewModel.CmdAudioDeviceCVolumeDown.Execute();
            else if (sender == aux1DownButton) _viewModel.CmdAudioDeviceDVolumeDown.Execute();
            else if (sender == aux2DownButton) _viewModel.CmdAudioDeviceAVolumeDown.Execute();
            else if (sender == aux3DownButton) _viewModel.CmdAudioDeviceBVolumeDown.Execute();
            else throw new NotImplementedException("not implemented button click handler");
        }

        /// <summary>
        /// Same dispatch as the down handler, for the four up buttons, with the same device
        /// mapping.
        /// </summary>
        private void pcUpButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (sender == pcUpButton) _viewModel.CmdAudioDeviceCVolumeUp.Execute();
            else if (sender == aux1UpButton) _viewModel.CmdAudioDeviceDVolumeUp.Execute();
            else if (sender == aux2UpButton) _viewModel.CmdAudioDeviceAVolumeUp.Execute();
            else if (sender == aux3UpButton) _viewModel.CmdAudioDeviceBVolumeUp.Execute();
            else throw new NotImplementedException("not implemented button click handler");
        }

        /// <summary>
        /// ShowDialog blocks until the info form closes, after which it is disposed.
        /// </summary>
        private void openInfoButton_Click(object sender, EventArgs e)
        {
            if (_infoForm != null && _infoForm.IsHandleCreated) return;
            _infoForm = new InfoForm(_viewModel);
            _infoForm.ShowDialog();
            _infoForm.Focus();
            _infoForm.Dispose();
        }

        #endregion

        /// <summary>
        /// Writes the typed text, then reads it back, so the box shows whatever value the view
        /// model kept.
        /// </summary>
        private void confirmTimerButton_Click(object sender, EventArgs e)
        {
            _viewModel.BndTimerValue = timerComboBox.Text;
            timerComboBox.Text = _viewModel.BndTimerValue;
        }

        private void settingsExitButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void studentMicDownButton_MouseDown(object sender, MouseEventArgs e)
        {
            // The mic buttons call view-model methods directly rather than through command
            // objects.
            _viewModel.CmdStudentMicVolumeDown();
        }

        private void teacherMicDownButton_MouseDown(object sender, MouseEventArgs e)
        {
            _viewModel.CmdTeacherMicVolumeDown();
        }

        private void studentMicUpButton_MouseDown(object sender, MouseEventArgs e)
        {
            _viewModel.CmdStudentMicVolumeUp();
        }

        private void teacherMicUpButton_MouseDown(object sender, MouseEventArgs e)
        {
            _viewModel.CmdTeacherMicVolumeUp();
        }

        private void SettingForm_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Handling Escape here closes the form even when a child control such as the text box has
        /// focus. Returning true marks the key as consumed, and other keys go to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if(keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void teacherMicWireless_CheckedChanged(object sender, EventArgs e)
        {
            _viewModel.BndWirelessTeacher = teacherMicWireless.Checked;
        }
    }
}
