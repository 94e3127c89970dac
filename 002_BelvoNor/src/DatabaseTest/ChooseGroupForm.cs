/*
 * Lets the user pick a student group, filtered by teacher, and add, edit or delete groups and
 * teachers. The combo box and the list box drive everything: picking a teacher sets _teacher,
 * which RefreshGroups uses to choose between the filtered and the full group query. RefreshButtons
 * then enables the buttons from the current group selection and _teacher. Each add, edit or delete
 * opens a modal dialog or confirmation, writes through the resolved IStudentDataProvider, and
 * reloads the affected list. Accepting sets DialogResult to OK, and the caller reads the choice
 * through GetSelectedGroup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dalrenex.Backend;
using Dalrenex.Data;
using Dalrenex.Models.DB;
using BelvoNor;
using BelvoNor.StudentGroupView;
using Teacher = Dalrenex.Models.DB.Teacher;

namespace DatabaseTest
{
	public partial class ChooseGroupForm : BaseForm
	{
	    /// <summary>
	    /// Device count passed on unchanged to ManageGroupForm when a group is edited.
	    /// </summary>
	    private readonly int _devices;
        private readonly IStudentDataProvider _dataProvider;
        /// <summary>
        /// Current teacher filter; null means RefreshGroups loads every group and the teacher edit
        /// and delete buttons stay disabled.
        /// </summary>
        private Teacher _teacher;

	    public ChooseGroupForm( int devices)
	    {
	        InitializeComponent();
	        _dataProvider = Di.Resolve<IStudentDataProvider>();
	    	// _teacher is still null here, so the first load lists all groups.
	    	RefreshView();
		    RefreshTeacherList();
            _devices = devices;
            LoadLocalizedText();
            InitTooltips();

		}

	    /// <summary>
	    /// Replaces the designer's placeholder key texts with localized strings.
	    /// </summary>
	    private void LoadLocalizedText()
	    {
	        Text = GetString("txtChooseGroupTitle");
            groupLabel.Text = GetString("txtGroups");
            manageClassGroupBox.Text = GetString("txtManageClassGroupBox");
	        teacherGroupBox.Text = GetString("txtTeacherGroupBox");
	        teacherFilterLabel.Text = GetString("txtTeacherFilter");
	    }

        private void InitTooltips()
        {
            mainToolTip.SetLocalizedTooltip(deleteButton, "txtToolTip_deleteButton"); 
            mainToolTip.SetLocalizedTooltip(addNewGroupButton, "txtToolTip_addNewGroupButton"); 
            mainToolTip.SetLocalizedTooltip(editClassButton, "txtToolTip_editClassButton"); 
            mainToolTip.SetLocalizedTooltip(acceptButton, "txtToolTip_acceptButton"); 
            mainToolTip.SetLocalizedTooltip(editTeacherButton, "txtToolTip_editTeacherButton"); 
            mainToolTip.SetLocalizedTooltip(deleteTeacherButton, "txtToolTip_deleteTeacherButton");
            mainToolTip.SetLocalizedTooltip(addTeacherButton, "txtToolTip_addTecherButton");
        }

	    private void RefreshView()
		{
			RefreshGroups();
			RefreshButtons();
		}

		private void RefreshTeacherList()
		{
			RefreshTeacherList(null);
		}

		/// <summary>
		/// Reloads teachers with the "all" entry first, built with a null teacher. The selected
		/// teacher is matched by Id rather than by reference, so a freshly loaded instance with the
		/// same Id is still reselected. With no match, or with a null argument, index 0 stays
		/// selected.
		/// </summary>
		private void RefreshTeacherList(Teacher selected)
		{
			teacherComboBox.Items.Clear();
			var allTeachers = _dataProvider.GetTeachers();

			// Add virtual "all" to teachers
			teacherComboBox.Items.Add(new TeacherView(null, GetString("txtAllTeachers")));
			// Selecting an item raises SelectedIndexChanged, whose handler may update _teacher and
			// reload the groups.
			teacherComboBox.SelectedIndex = 0;

			foreach (var teacher in allTeachers)
			{
				var obj = new TeacherView(teacher);
				teacherComboBox.Items.Add(obj);
				if (selected != null && selected.Id == teacher.Id)
				{
					teacherComboBox.SelectedItem = obj;
				}
			}
		}

		private void RefreshButtons()
		{
			// Null when nothing is selected, so all three group buttons are disabled together.
			var hasSelection = GetSelectedGroup() != null;
			deleteButton.Enabled = hasSelection;
			editClassButton.Enabled = hasSelection;
			acceptButton.Enabled = hasSelection;

			var hasTeacherSelection = _teacher != null;
			deleteTeacherButton.Enabled = hasTeacherSelection;
			editTeacherButton.Enabled = hasTeacherSelection;
		}

		private void RefreshGroups()
		{
			groupListBox.Items.Clear();
		    List<Group> dbGroups;
            if (_teacher != null)
            {
                dbGroups = _dataProvider.GetGroupsForTeacher(_teacher);
            } else
            {
                dbGroups = _dataProvider.GetGroups();
            }
		    foreach (var dbGroup in dbGroups)
			{
				var list = new GroupView(dbGroup);
				groupListBox.Items.Add(list);
			
			}
		}

		private void groupListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshButtons();
		}

	    private void newGroupButton_Click(object sender, EventArgs e)
		{
			var form = new NewGroupForm();
			var result = form.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				var name = form.GetName();
			    // Duplicate names are rejected with an error and nothing is added; the dialog is
			    // disposed in either case.
			    if (_dataProvider.GroupExists(name))
			    {
			        ShowErrorMessageBox(GetString("txtAddAlreadyExistingGroupError"));
			    } else
			    {
			        AddGroup(name);
			        RefreshView();
			    }
			}
			form.Dispose();
		}


		/// <summary>
		/// Public so the caller can read the chosen group after the dialog closes with OK; returns
		/// null if no GroupView is selected.
		/// </summary>
		public GroupView GetSelectedGroup()
		{
			return groupListBox.SelectedItem as GroupView;
		}

		private void AddGroup(string group)
		{
			var dbGroup = new Group();
			dbGroup.Name = group;
			_dataProvider.AddGroup(dbGroup);
		}

        private void AddTeacher(Teacher teacher)
        {
            _dataProvider.AddTeacher(teacher);
        }

		private void editClassButton_Click(object sender, EventArgs e)
		{
			var obj = GetSelectedGroup();
			if (obj == null)
			{
				return;
			}

			EditGroup(obj.GroupObject);
		}

		private void EditGroup(Group g)
		{
			var form = new ManageGroupForm(g, _devices);
			form.ShowDialog(this);
			form.Dispose();
			// Reloads even when the dialog was cancelled, since ManageGroupForm may have changed
			// the group before closing.
			RefreshView();
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			var obj = GetSelectedGroup();
			if (obj == null)
			{
				return;
			}

            // Builds a question from the localized prefix and the group name, e.g. the prefix, a
            // space, "Class A" and "?".
            var caption = GetString("txtDeleteGroupConfirmation") + " " + obj.GroupObject.Name + "?";

			DialogResult result = MessageBox.Show(caption, "Brinoria", MessageBoxButtons.YesNo);
			if (result == DialogResult.Yes )
			{
				_dataProvider.DeleteGroup(obj.GroupObject);
				RefreshView();
			}
		}

		private void acceptButton_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes a form shown with ShowDialog and returns this value to
			// the caller.
			DialogResult = DialogResult.OK;
		}

		private void groupListBox_DoubleClick(object sender, EventArgs e)
		{
			// A double-click on empty space selects nothing, so the dialog stays open.
			if (GetSelectedGroup() != null)
			{
				DialogResult = DialogResult.OK;
			}
		}

		private void groupListBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				DialogResult = DialogResult.Cancel;
			}
		}

		private void teacherComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Assumes every combo item is a TeacherView; reloads only when the selected teacher
			// differs from the current filter.
			var selectedTeacher = ((TeacherView)teacherComboBox.SelectedItem).Teacher;
			if (selectedTeacher != _teacher)
			{
				_teacher = selectedTeacher;
				RefreshView();
			}
		}

		private void addTeacherButton_Click(object sender, EventArgs e)
		{
			var form = new NewTeacherForm();
			var result = form.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				var teacher = form.GetData();
				if (_dataProvider.TeacherExistsWithTheSameName(teacher))
				{
                    ShowErrorMessageBox(GetString("txtAddAlreadyExistingTeacherError"));
				}
				else
				{
					AddTeacher(teacher);
					// RefreshTeacherList(teacher) selects the entry whose Id matches the new
					// teacher, and the edit dialog then opens at once for _teacher.
					_teacher = teacher;
					RefreshTeacherList(teacher);
					editTeacherButton_Click(sender, e);
				}
			}
			form.Dispose();
		}

		private void deleteTeacherButton_Click(object sender, EventArgs e)
		{
			if (_teacher == null)
			{
				return;
			}

			// The teacher's string form is used in the question.
			var caption = GetString("txtDeleteTeacherConfirmation") + " " +  _teacher + "?";

			DialogResult result = MessageBox.Show(caption, "Brinoria", MessageBoxButtons.YesNo);
			if (result == DialogResult.Yes)
			{
				_dataProvider.DeleteTeacher(_teacher);
				// Without an argument the reload falls back to the "all" entry at index 0.
				RefreshTeacherList();
			}
		}

		private void editTeacherButton_Click(object sender, EventArgs e)
		{
			if (_teacher == null)
			{
				return;
			}
			var form = new ManageTeacherForm(_teacher);
			var result = form.ShowDialog(this);
			// The result is captured before disposal; groups are reloaded only when the edit was
			// confirmed with OK.
			form.Dispose();
			if (result == DialogResult.OK)
			{
				RefreshView();
			}
		}
	}

}
