using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BelvoNor.Controls
{
    /// <summary>
    /// The classroom board: the stations at absolute places, on a grid of six columns by default.
    /// </summary>
    public class UserBoard : Panel
    {
        private const int Columns = 6;
        private const int Gap = 10;
        private readonly List<UserPanel> _userPanels = new List<UserPanel>();

        public int MaxUsers { get; set; }

        public List<UserPanel> UserPanels
        {
            get { return _userPanels; }
        }

        public void AddUserPanel(UserPanel panel)
        {
            panel.Location = GetGridPoint(_userPanels.Count, panel.Size);
            _userPanels.Add(panel);
            Controls.Add(panel);
        }

        /// <summary>
        /// Every station back to its grid place.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < _userPanels.Count; i++)
            {
                _userPanels[i].Location = GetGridPoint(i, _userPanels[i].Size);
            }
        }

        private Point GetGridPoint(int index, Size size)
        {
            return new Point(AutoScrollPosition.X + Gap + (index % Columns) * (size.Width + Gap),
                AutoScrollPosition.Y + Gap + (index / Columns) * (size.Height + Gap));
        }
    }
}
