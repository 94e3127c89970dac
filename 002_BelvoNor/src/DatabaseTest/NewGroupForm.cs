/*
 * Two dialog parts: a form that asks for a group name, and the OK and Cancel pair that this form
 * and NewTeacherForm both add. The form builds its controls in the constructor and gives
 * DialogButtons a check that the trimmed name is not empty. After the dialog returns OK, a caller
 * reads the name with GetName.
 */
using System.Drawing;
using System.Windows.Forms;
using BelvoNor;

namespace DatabaseTest
{
    /// <summary>
    /// Asks for the name of a new group.
    /// </summary>
    public class NewGroupForm : BaseForm
    {
        private readonly TextBox _nameTextBox = new TextBox { Location = new Point(12, 32), Width = 260 };

        public NewGroupForm()
        {
            Text = GetString("txtEnterGroupTitle");
            ClientSize = new Size(284, 100);
            Controls.Add(new Label { Text = GetString("txtClassNameLabel"), Location = new Point(12, 10), AutoSize = true });
            Controls.Add(_nameTextBox);
            // OK sits 12 pixels below the text box. A name made only of spaces fails the check, so
            // OK then leaves the dialog open.
            DialogButtons.Add(this, _nameTextBox.Bottom + 12, () => _nameTextBox.Text.Trim().Length > 0);
        }

        public string GetName()
        {
            return _nameTextBox.Text.Trim();
        }
    }

    /// <summary>
    /// The OK and Cancel buttons of the group and teacher dialogs; OK closes only when the
    /// dialog's check passes.
    /// </summary>
    internal static class DialogButtons
    {
        public static void Add(Form form, int top, System.Func<bool> canAccept)
        {
            // Add must run after ClientSize is set, because both buttons are placed from its
            // width. With a width of 284, OK starts at 114 and Cancel at 197, and each is 75 wide.
            var ok = new Button { Text = "OK", Location = new Point(form.ClientSize.Width - 170, top), Width = 75 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(form.ClientSize.Width - 87, top), Width = 75 };
            // OK has no DialogResult of its own, so a click or Enter closes the form only when
            // canAccept returns true. Cancel closes through its DialogResult and through Escape as
            // CancelButton.
            ok.Click += (s, e) => { if (canAccept()) form.DialogResult = DialogResult.OK; };
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
