using System.Collections.Generic;
using System.Drawing;

namespace Dalrenex.Models
{
    /// <summary>
    /// The board's saved look: station size, pinned panels and each station's place.
    /// </summary>
    public class ClassLayout
    {
        public bool SmallMode { get; set; }

        public bool TaskPanelDocked { get; set; }

        public bool BottomPanelDocked { get; set; }

        public List<StudentLayout> StudentLayouts { get; set; } = new List<StudentLayout>();
    }

    public class StudentLayout
    {
        public Point PointOnBoard { get; set; }
    }
}
