/*
 * Declares the handler signature for layout state change events.
 */
using System;

namespace Dalrenex.ViewModels
{
    public delegate void LayoutStateChangedEventHandler(object sender, EventArgs e);
}
