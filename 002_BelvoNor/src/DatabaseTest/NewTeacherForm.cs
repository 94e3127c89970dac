/*
 * A dialog that asks for a teacher's first and last name. OK is accepted only when the Teacher
 * built from the trimmed boxes gives non-empty text. GetData builds a new Teacher from the boxes
 * on each call.
 */
using System.Drawing;
using System.Windows.Forms;
using BelvoNor;
using Dalrenex.Models.DB;

namespace DatabaseTest
{
    /// <summary>
    /// Asks for a new teacher's names; GetData gives the unsaved teacher.
    /// </summary>
    public class NewTeacherForm : BaseForm
    {
        private readonly TextBox _firstName = new TextBox { Location = new Point(120, 12), Width = 160 };
        private readonly TextBox _lastName = new TextBox { Location = new Point(120, 42), Width = 160 };

        public NewTeacherForm()
        {
            Text = GetString("txtAddTeacherTitle");
            ClientSize = new Size(292, 120);
            Controls.Add(new Label { Text = GetString("txtTeacherFirstNameLabel"), Location = new Point(12, 15), AutoSize = true });
            Controls.Add(new Label { Text = GetString("txtTeacherLastNameLabel"), Location = new Point(12, 45), AutoSize = true });
            Controls.Add(_firstName);
            Controls.Add(_lastName);
            // Whether the entry counts as empty depends on how Teacher.ToString formats the two
            // names. The buttons sit at a fixed top of 80.
            DialogButtons.Add(this, 80, () => GetData().ToString().Length > 0);
        }

        public Teacher GetData()
        {
            return new Teacher { FirstName = _firstName.Text.Trim(), LastName = _lastName.Text.Trim() };
        }
    }
}
