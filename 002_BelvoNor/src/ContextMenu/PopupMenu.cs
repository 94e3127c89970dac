using System.Collections.Generic;
using System.Windows.Forms;
using BelvoNor.Lang;
using Dalrenex.ViewModels;

namespace BelvoNor.ContextMenu
{
    /// <summary>
    /// A station's menu: one entry per item, its text from lang, its check mark; a click runs the
    /// item's command.
    /// </summary>
    public class PopupMenu : ContextMenuStrip
    {
        public List<MenuItemVm> ButtonList
        {
            set
            {
                Items.Clear();
                foreach (var item in value)
                {
                    var menuItem = new ToolStripMenuItem(LangManager.GetText(item.Text)) { Checked = item.Checked };
                    var command = item.ClickCommand;
                    menuItem.Click += (s, e) => command.Execute();
                    Items.Add(menuItem);
                }
            }
        }
    }
}
