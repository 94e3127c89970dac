using System.Drawing;
using System.Windows.Forms;
using Dalrenex.Transport;

namespace BelvoNor
{
    /// <summary>
    /// Shows the transporter's state.
    /// </summary>
    public class DebugForm : BaseForm
    {
        public DebugForm(Transporter transporter)
        {
            Text = "Debug";
            ClientSize = new Size(600, 400);
            Controls.Add(new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Both,
                Dock = DockStyle.Fill,
                Font = new Font(FontFamily.GenericMonospace, 9),
                Text = transporter.Dump().Replace("\n", "\r\n")
            });
        }
    }
}
