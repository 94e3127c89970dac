using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BelvoNor;
using Dalrenex.Backend;
using Dalrenex.Data;
using Dalrenex.Models.DB;

namespace DatabaseTest
{
    /// <summary>
    /// A teacher's names and the groups assigned to the teacher; OK saves both.
    /// </summary>
    public class ManageTeacherForm : BaseForm
    {
        public ManageTeacherForm(Teacher teacher)
        {
            var dbm = Di.Resolve<IStudentDataProvider>();
            var assignment = dbm.GetTeacherGroupAssignment(teacher);
            var groups = assignment.Keys.ToList();
            Text = teacher.ToString();
            ClientSize = new Size(360, 330);
            var details = new GroupBox { Text = GetString("txtDetailsGroupBox"), Location = new Point(12, 8), Size = new Size(336, 80) };
            var firstName = new TextBox { Text = teacher.FirstName, Location = new Point(120, 20), Width = 200 };
            var lastName = new TextBox { Text = teacher.LastName, Location = new Point(120, 48), Width = 200 };
            details.Controls.AddRange(new Control[]
            {
                new Label { Text = GetString("txtTeacherFirstNameLabel"), Location = new Point(8, 23), AutoSize = true }, firstName,
                new Label { Text = GetString("txtTeacherLastNameLabel"), Location = new Point(8, 51), AutoSize = true }, lastName
            });
            var groupBox = new GroupBox { Text = GetString("txtManageTeacherGroups"), Location = new Point(12, 94), Size = new Size(336, 190) };
            var groupList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (var group in groups)
            {
                groupList.Items.Add(group.Name, assignment[group]);
            }
            groupBox.Controls.Add(groupList);
            Controls.Add(details);
            Controls.Add(groupBox);
            DialogButtons.Add(this, 292, () =>
            {
                teacher.FirstName = firstName.Text.Trim();
                teacher.LastName = lastName.Text.Trim();
                dbm.UpdateDbObject(teacher);
                for (int i = 0; i < groups.Count; i++)
                {
                    if (groupList.GetItemChecked(i)) dbm.AddGroupForTeacher(teacher, groups[i]);
                    else dbm.RemoveGroupForTeacher(teacher, groups[i]);
                }
                return true;
            });
        }
    }
}
