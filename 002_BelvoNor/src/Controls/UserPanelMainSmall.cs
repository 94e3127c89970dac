/*
 * Shows a compact row of three status icons in equal table columns and reports mouse presses on
 * any part of it. The designer sends MouseDown from the control, the table and each icon box to
 * one handler, which raises it again as UserClicked. StatusImages fills the boxes left to right,
 * and the interface Visible setter shows or hides the control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dalrenex;

namespace BelvoNor.Controls
{
    public partial class UserPanelMainSmall : UserControl, IUserPanelMain
    {
        #region private fields
        public event MouseEventHandler UserClicked;

        #endregion
        #region constructor

        public UserPanelMainSmall()
        {
            InitializeComponent();
        }

        #endregion

        #region private methods

        /// <summary>
        /// When no one has subscribed, nothing is raised. The sender passed on is the icon, table
        /// or control actually pressed.
        /// </summary>
        private void userPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.UserClicked != null)
            {
                this.UserClicked(sender, e);
            }
        }
        #endregion


        /// <summary>
        /// The value is neither stored nor shown, because this layout holds only the three icon
        /// boxes.
        /// </summary>
        public Image UserImage
        {
            set
            {
                
            }
        }

        public List<Image> StatusImages
        {
            set
            {
                List<Image> tempList = value;
                // Uses the same slot rule as the larger panel. Two images fill columns 0 and 1 and
                // clear column 2, more than three are cut to the first three, and zero clears all.
                // A null list throws when Count is read.
                switch (Math.Min(3, tempList.Count))
                {
                    case 1:
                        icon1PictureBox.Image = tempList[0];
                        icon2PictureBox.Image = null;
                        icon3PictureBox.Image = null;
                        break;
                    case 2:
                        icon1PictureBox.Image = tempList[0];
                        icon2PictureBox.Image = tempList[1];
                        icon3PictureBox.Image = null;
                        break;
                    case 3:
                        icon1PictureBox.Image = tempList[0];
                        icon2PictureBox.Image = tempList[1];
                        icon3PictureBox.Image = tempList[2];
                        break;
                    default:
                        icon1PictureBox.Image = null;
                        icon2PictureBox.Image = null;
                        icon3PictureBox.Image = null;
                        break;
                }
            }
        }

        /// <summary>
        /// Explicit interface member that forwards to Control.Visible.
        /// </summary>
        bool IUserPanelMain.Visible
        {
            set
            {
                this.Visible = value;
            }
        }
    }
}
