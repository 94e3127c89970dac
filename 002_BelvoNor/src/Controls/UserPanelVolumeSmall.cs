/*
 * Shows a compact volume control: a down button, a number label and an up button in three equal
 * columns. Presses on the two buttons are raised again as VolumeDownClicked and VolumeUpClicked,
 * and the caller supplies the number shown through VisibleText.
 */
using System.Windows.Forms;
using Dalrenex;

namespace BelvoNor.Controls
{
    public partial class UserPanelVolumeSmall : UserControl, IUserPanelVolume
    {
        #region properties

        public int MaxVolume
        {
            set
            {
            }
        }

        public int MinVolume
        {
            set
            {
            }
        }

        /// <summary>
        /// Replaces the label text as given, so any formatting is up to the caller. The designer
        /// starts it at "0".
        /// </summary>
        public string VisibleText
        {
            set
            {
                volumeLabel.Text = value;
            }
        }

        public int Value
        {
            set
            {
            }
        }

        bool IUserPanelVolume.Visible
        {
            set
            {
                this.Visible = value;
            }
        }

        #endregion

        #region events

        public event MouseEventHandler VolumeUpClicked;

        public event MouseEventHandler VolumeDownClicked;

        #endregion

        #region constructor

        public UserPanelVolumeSmall()
        {
            InitializeComponent();
            // Wired after InitializeComponent, since the buttons exist only once it has run.
            this.turnUpButton.MouseDown += new MouseEventHandler(this.turnUpButton_MouseDown);
            this.volumeDownButton.MouseDown += new MouseEventHandler(this.volumeDownButton_MouseDown);
        }

        #endregion
        /// <summary>
        /// When no handler is attached, nothing is raised. The sender passed on is the up button.
        /// </summary>
        private void turnUpButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.VolumeUpClicked != null)
            {
                this.VolumeUpClicked(sender, e);
            }
        }

        /// <summary>
        /// Passes presses on the down button to VolumeDownClicked subscribers.
        /// </summary>
        private void volumeDownButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.VolumeDownClicked != null)
            {
                this.VolumeDownClicked(sender, e);
            }
        }
    }
}
