/*
 * Makes the transporter write its dump, then shows that log file from the application data folder
 * in a read-only monospace text box that fills the form.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Dalrenex.Transport;

namespace BelvoNor
{
    /// <summary>
    /// Shows the transporter's state: the text that Dump writes to its log file.
    /// </summary>
    public class DebugForm : BaseForm
    {
        public DebugForm(Transporter transporter)
        {
            // Dump must run first, because the text box reads the file only once, while the form
            // is built, and does not show later writes.
            transporter.Dump();
            Text = "Debug";
            ClientSize = new Size(600, 400);
            Controls.Add(new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Both,
                Dock = DockStyle.Fill,
                Font = new Font(FontFamily.GenericMonospace, 9),
                Text = File.ReadAllText(Path.Combine(PathManager.Instance.GetAppDataPath(), Transporter.LogFile))
            });
        }
    }
}
