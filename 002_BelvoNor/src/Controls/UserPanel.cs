using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dalrenex.Models;
using Dalrenex.ViewModels;

namespace BelvoNor.Controls
{
    /// <summary>
    /// One station on the board: its name above a face. The main face (large or small) shows the
    /// picture and the status icons, the volume face the station's volume. A click on any face is
    /// this panel's Click. The panel refreshes on each change of its view model.
    /// </summary>
    public class UserPanel : UserControl
    {
        /// <summary>
        /// The picture index of an absent station. The highlighted pictures sit 18 places further
        /// on.
        /// </summary>
        private const int AbsentPicture = 17;
        private const int HighlightedPictures = 18;
        private readonly Label _nameLabel = new Label { Dock = DockStyle.Top, Height = 16, TextAlign = ContentAlignment.MiddleCenter };
        private readonly UserPanelMain _mainLarge = new UserPanelMain();
        private readonly UserPanelMainSmall _mainSmall = new UserPanelMainSmall();
        private readonly UserPanelVolumeSmall _volume = new UserPanelVolumeSmall();
        private bool _smallSizeMode;
        private bool _designMode;
        private StudentModel _student;

        public UserPanel(DeviceVm viewModel, bool smallMode)
        {
            ViewModel = viewModel;
            BorderStyle = BorderStyle.FixedSingle;
            // All faces share the spot under the label; RefreshState shows one at a time.
            foreach (var face in new Control[] { _mainLarge, _mainSmall, _volume })
            {
                face.Location = new Point(0, _nameLabel.Height);
                Controls.Add(face);
            }
            Controls.Add(_nameLabel);
            _mainLarge.UserClicked += face_Clicked;
            _mainSmall.UserClicked += face_Clicked;
            // A mouse down on the name also counts as a click.
            _nameLabel.MouseDown += face_Clicked;
            // Refreshes right after the command, whether or not the view model raises a change.
            _volume.VolumeUpClicked += (s, e) => { ViewModel.CmdVolumeUp.Execute(); RefreshState(); };
            _volume.VolumeDownClicked += (s, e) => { ViewModel.CmdVolumeDown.Execute(); RefreshState(); };
            SmallSizeMode = smallMode;
            viewModel.PropertyChanged += viewModel_PropertyChanged;
        }

        public DeviceVm ViewModel { get; private set; }

        public ImageList UserImages { get; set; }

        public ImageList StatusImages { get; set; }

        public StudentModel Student
        {
            set { _student = value; RefreshState(); }
        }

        public bool SmallSizeMode
        {
            set
            {
                _smallSizeMode = value;
                var face = value ? (Control)_mainSmall : _mainLarge;
                // The panel is sized to the chosen face plus the label.
                ClientSize = new Size(face.Width, _nameLabel.Height + face.Height);
                RefreshState();
            }
        }

        /// <summary>
        /// In design mode the pictures are marked (their highlighted row).
        /// </summary>
        public bool ClassLayoutDesignMode
        {
            set { _designMode = value; RefreshState(); }
        }

        /// <summary>
        /// Changes may arrive off the UI thread; a disposed panel no longer listens.
        /// </summary>
        private void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // BeginInvoke queues the refresh on the UI thread without blocking the sender.
            if (InvokeRequired) BeginInvoke(new MethodInvoker(RefreshState));
            else RefreshState();
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribes so the view model stops holding and calling the disposed panel.
            ViewModel.PropertyChanged -= viewModel_PropertyChanged;
            base.Dispose(disposing);
        }

        private void face_Clicked(object sender, MouseEventArgs e)
        {
            // Only the left button clicks.
            if (e.Button == MouseButtons.Left)
            {
                OnClick(EventArgs.Empty);
            }
        }

        public void RefreshState()
        {
            // Falls back to the control's Name when there is no student or an empty one.
            _nameLabel.Text = _student != null && !_student.Empty ? _student.Name : Name;
            IUserPanelMain main = _smallSizeMode ? (IUserPanelMain)_mainSmall : _mainLarge;
            IUserPanelMain other = _smallSizeMode ? (IUserPanelMain)_mainLarge : _mainSmall;
            // The unused main face is always hidden. VolumeMode chooses between the main face and
            // the volume face.
            other.Visible = false;
            main.Visible = !ViewModel.VolumeMode;
            ((IUserPanelVolume)_volume).Visible = ViewModel.VolumeMode;
            _volume.MinVolume = ViewModel.BndMinVolume;
            _volume.MaxVolume = ViewModel.BndMaxVolume;
            _volume.Value = ViewModel.BndVolume;
            _volume.VisibleText = ViewModel.BndVolumeText;
            if (UserImages != null)
            {
                // Example: group kind 3 in design mode uses image 21, an absent station in design
                // mode image 35.
                var picture = ViewModel.IsEnabled() ? ViewModel.GroupKind : AbsentPicture;
                main.UserImage = UserImages.Images[picture + (_designMode ? HighlightedPictures : 0)];
            }
            if (StatusImages != null)
            {
                var icons = new List<Image>();
                var flags = (int)ViewModel.StatusFlags;
                for (int i = 0; i < StatusImages.Images.Count; i++)
                {
                    // Bit i of the flags selects status image i; higher bits are ignored. Example:
                    // flags 5 shows images 0 and 2.
                    if ((flags & (1 << i)) != 0) icons.Add(StatusImages.Images[i]);
                }
                main.StatusImages = icons;
            }
        }
    }
}
