using System.Windows.Forms;
using BelvoNor.Lang;

namespace BelvoNor
{
    /// <summary>
    /// The base of the program's forms: localized texts and error messages. It uses no Di, as the
    /// splash form is built on its own thread.
    /// </summary>
    public class BaseForm : Form
    {
        public string GetString(string key)
        {
            return LangManager.Instance.GetString(key);
        }

        public void ShowErrorMessageBox(string message)
        {
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
