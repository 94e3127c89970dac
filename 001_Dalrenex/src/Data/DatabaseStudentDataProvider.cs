/*
 * Stores teachers, groups, students and teacher-group links in a SQLite file, creating the tables
 * and the avatars folder on construction. A student belongs to one group through GroupId, and
 * TeacherGroup rows link teachers and groups many-to-many. Deleting a teacher or a group removes
 * its link rows first, and deleting a group also deletes its students. Reads sort groups by name,
 * teachers by last name and students by seat.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dalrenex.Models.DB;
using Dalrenex.Transport;
using SQLite;

namespace Dalrenex.Data
{
    /// <summary>
    /// Teachers, groups and students in a SQLite file in the app-data folder; avatars are files
    /// in its avatars folder.
    /// </summary>
    public class DatabaseStudentDataProvider : IStudentDataProvider
    {
        public const string DatabaseFileName = "students.db";
        private readonly SQLiteConnection _db;
        private readonly string _avatarPath;

        public DatabaseStudentDataProvider() : this(PathManager.Instance.GetAppDataPath())
        {
        }

        public DatabaseStudentDataProvider(string folder)
        {
            _avatarPath = Path.Combine(folder, "avatars");
            // CreateDirectory also creates the data folder itself if it is missing, so the
            // database file can be opened there.
            Directory.CreateDirectory(_avatarPath);
            _db = new SQLiteConnection(Path.Combine(folder, DatabaseFileName));
            // CreateTable adds a missing table and keeps an existing one with its rows, so
            // construction repeats on every start without losing data.
            _db.CreateTable<Teacher>();
            _db.CreateTable<Group>();
            _db.CreateTable<Student>();
            _db.CreateTable<TeacherGroup>();
        }

        public string GetAvatarPathForStudent(Student student)
        {
            // A student without an avatar gets the avatars folder itself, which AvatarExists
            // rejects before touching the disk.
            return Path.Combine(_avatarPath, student.Avatar ?? "");
        }

        public bool AvatarExists(Student student)
        {
            return !string.IsNullOrEmpty(student.Avatar) && File.Exists(GetAvatarPathForStudent(student));
        }

        public void AddGroup(Group group)
        {
            _db.Insert(group);
        }

        public bool TeacherExistsWithTheSameName(Teacher teacher)
        {
            return _db.Table<Teacher>().Where(t => t.FirstName == teacher.FirstName && t.LastName == teacher.LastName).Count() > 0;
        }

        public void AddTeacher(Teacher teacher)
        {
            _db.Insert(teacher);
        }

        public void AddStudent(Student student, Group group)
        {
            // The student is tied to the group only through its Id, so the group needs its stored
            // Id before this call.
            student.GroupId = group.Id;
            _db.Insert(student);
        }

        public void DeleteTeacher(Teacher teacher)
        {
            // The link rows are removed first so no TeacherGroup row is left pointing at the
            // deleted teacher.
            _db.Table<TeacherGroup>().Delete(a => a.TeacherId == teacher.Id);
            _db.Delete(teacher);
        }

        public void DeleteStudent(Student student)
        {
            _db.Delete(student);
        }

        public void UpdateDbObject(object o)
        {
            _db.Update(o);
        }

        public void DeleteGroup(Group group)
        {
            _db.Table<TeacherGroup>().Delete(a => a.GroupId == group.Id);
            // A group's students are deleted with it, not moved to another group.
            _db.Table<Student>().Delete(s => s.GroupId == group.Id);
            _db.Delete(group);
        }

        public bool GroupExists(string name)
        {
            return _db.Table<Group>().Where(g => g.Name == name).Count() > 0;
        }

        public List<Group> GetGroups()
        {
            return _db.Table<Group>().OrderBy(g => g.Name).ToList();
        }

        public List<Group> GetGroupsForTeacher(Teacher t)
        {
            // The link rows are loaded into memory before projecting; a teacher with no links gets
            // an empty list.
            var ids = _db.Table<TeacherGroup>().Where(a => a.TeacherId == t.Id).ToList().Select(a => a.GroupId).ToList();
            // Filtering GetGroups keeps the result in name order.
            return GetGroups().Where(g => ids.Contains(g.Id)).ToList();
        }

        public List<Teacher> GetTeachers()
        {
            return _db.Table<Teacher>().OrderBy(t => t.LastName).ToList();
        }

        /// <summary>
        /// The group's students on seats below maxStudents, by seat.
        /// </summary>
        public List<Student> GetStudentsForGroup(Group group, int maxStudents)
        {
            // Seats at or above maxStudents are left out, so ClassLogic can index its seat list
            // without going out of range: with maxStudents 16, seats 0-15 are kept.
            return _db.Table<Student>().Where(s => s.GroupId == group.Id && s.Seat < maxStudents).OrderBy(s => s.Seat).ToList();
        }

        public Dictionary<Group, bool> GetTeacherGroupAssignment(Teacher teacher)
        {
            var assigned = GetGroupsForTeacher(teacher);
            return GetGroups().ToDictionary(g => g, g => assigned.Contains(g));
        }

        public void AddGroupForTeacher(Teacher t, Group group)
        {
            if (!GetGroupsForTeacher(t).Contains(group))
            {
                _db.Insert(new TeacherGroup { TeacherId = t.Id, GroupId = group.Id });
            }
        }

        public void RemoveGroupForTeacher(Teacher t, Group group)
        {
            // Removing a link that does not exist deletes nothing.
            _db.Table<TeacherGroup>().Delete(a => a.TeacherId == t.Id && a.GroupId == group.Id);
        }
    }
}
