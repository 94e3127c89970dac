using System.Windows.Forms;

namespace BelvoNor.Controls
{
    /// <summary>
    /// custom tooltip class with 
    /// support for localisated strings and key bindings
    /// </summary>
    public class BrinoriaTooltip : ToolTip
    {
        public BrinoriaTooltip() : base() { }

        /// <summary>
        /// sets the tooltip text by key so that we can fetch localisated strings
        /// </summary>
        /// <param name="component">the component/control to which the tooltip will be applied</param>
        /// <param name="keyName">the name of the key that's present in the languages file</param>
        public void SetLocalizedTooltip(Control component, string keyName)
        {
            // The text is looked up only once, here. The tooltip keeps it until this method is
            // called again for the same control.
            string localToolTipText = BelvoNor.Lang.LangManager.Instance.GetString(keyName);

            this.SetToolTip(component, localToolTipText);
        }
    }
}
