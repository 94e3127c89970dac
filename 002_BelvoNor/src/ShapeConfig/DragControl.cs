using System.Drawing;
using System.Windows.Forms;
using BelvoNor.Controls;

namespace BelvoNor.ShapeConfig
{
    /// <summary>
    /// In design mode the stations are dragged on the board with the middle mouse button; out of
    /// it they stay where they are.
    /// </summary>
    public class DragControl
    {
        private readonly UserBoard _board;
        private bool _designMode;
        private UserPanel _dragged;
        private Point _grabPoint;

        public DragControl(UserBoard board)
        {
            _board = board;
            foreach (var panel in board.UserPanels)
            {
                Hook(panel, panel);
            }
        }

        public void DesignMode(bool on)
        {
            _designMode = on;
            _dragged = null;
        }

        private void Hook(Control control, UserPanel panel)
        {
            control.MouseDown += (s, e) =>
            {
                if (_designMode && e.Button == MouseButtons.Middle)
                {
                    _dragged = panel;
                    _grabPoint = _board.PointToClient(control.PointToScreen(e.Location));
                }
            };
            control.MouseMove += (s, e) =>
            {
                if (_dragged != panel) return;
                var point = _board.PointToClient(control.PointToScreen(e.Location));
                panel.Location = new Point(panel.Left + point.X - _grabPoint.X, panel.Top + point.Y - _grabPoint.Y);
                _grabPoint = point;
            };
            control.MouseUp += (s, e) => _dragged = null;
            foreach (Control child in control.Controls)
            {
                Hook(child, panel);
            }
        }
    }
}
