/*
 * Holds a label, a checked mark and the command run on click; the two-argument constructor leaves
 * Checked false.
 */
using Dalrenex.Commands;

namespace Dalrenex.ViewModels
{
    //VM for Menu
    public class MenuItemVm : ViewModelBase
    {
        public string Text { get; set; }
        public bool Checked { get; set; }
        public DelegateCommand ClickCommand { get; set; }

        /// <summary>
        /// The properties have public setters, but setting them raises no change notification.
        /// </summary>
        public MenuItemVm(string text, DelegateCommand click, bool check)
        {
            Text = text;
            ClickCommand = click;
            Checked = check;
        }

        public MenuItemVm(string text, DelegateCommand click) : this(text, click, false)
        {
        }
    }
}
