using System;
using System.Drawing;
using System.Windows.Forms;
using BelvoNor.Controls;

namespace BelvoNor.ShapeConfig
{
    /// <summary>
    /// In design mode the stations are dragged on the board with the middle mouse button; out of
    /// it they stay where they are. A station stops at the board's top and left edges.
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

        /// <summary>
        /// A point of a control on a station in the board's coordinates.
        /// </summary>
        private Point ToBoard(Control control, Point point)
        {
            for (; control != _board; control = control.Parent)
            {
                point.Offset(control.Location);
            }
            return point;
        }

        private void Hook(Control control, UserPanel panel)
        {
            control.MouseDown += (s, e) =>
            {
                if (_designMode && e.Button == MouseButtons.Middle)
                {
                    _dragged = panel;
                    _grabPoint = ToBoard(control, e.Location);
                }
            };
            control.MouseMove += (s, e) =>
            {
                if (_dragged != panel) return;
                var point = ToBoard(control, e.Location);
                panel.Location = new Point(Math.Max(0, panel.Left + point.X - _grabPoint.X), Math.Max(0, panel.Top + point.Y - _grabPoint.Y));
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
