/*
 * Declares the chosen-item event signature and the enums for icon states and application modes.
 */
using System;
using System.Windows.Forms;

namespace BelvoNor.ContextMenu
{
    public delegate void PopupMenuItemChosen(object sender, EventArgs e);
}

namespace BelvoNor
{
    enum IconType { BaseIcon = 0, BaseIconHighlighted, SetIcon, SetIconHighlighted, DisabledIcon }
    enum AppMode { Unknown, WrongSerial, DemoMode, Connected }
}
