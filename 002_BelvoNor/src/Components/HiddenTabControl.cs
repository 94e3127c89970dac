using System.Drawing;
using System.Windows.Forms;

namespace BelvoNor.Components
{
    /// <summary>
    /// A TabControl without tab headers: its pages fill it and are switched by SelectedIndex.
    /// </summary>
    public class HiddenTabControl : TabControl
    {
        public override Rectangle DisplayRectangle
        {
            get { return DesignMode ? base.DisplayRectangle : new Rectangle(0, 0, Width, Height); }
        }
    }
}
