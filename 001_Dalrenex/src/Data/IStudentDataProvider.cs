/*
 * Declares the data access contract for the class roster: adding, updating and deleting teachers,
 * groups and students, checking names and avatar files, listing students of a group up to a limit,
 * and assigning groups to teachers or removing them.
 */
using SQLite;
using System.Collections.Generic;
using Dalrenex.Models;
using Dalrenex.Models.DB;

namespace Dalrenex.Data
{
    public interface IStudentDataProvider
    {
        string GetAvatarPathForStudent(Student student);
        bool AvatarExists(Student student);
        void AddGroup(Group group);
        bool TeacherExistsWithTheSameName(Teacher teacher);
        void AddTeacher(Teacher teacher);
        void AddStudent(Student student, Group group);
        void DeleteTeacher(Teacher teacher);
        void DeleteStudent(Student student);
        void UpdateDbObject(object o);
        void DeleteGroup(Group group);
        bool GroupExists(string name);
        List<Group> GetGroups();
        List<Group> GetGroupsForTeacher(Teacher t);
        List<Teacher> GetTeachers();
        List<Student> GetStudentsForGroup(Group group, int maxStudents);
        Dictionary<Group, bool> GetTeacherGroupAssignment(Teacher teacher);
        void AddGroupForTeacher(Teacher t, Group group);
        void RemoveGroupForTeacher(Teacher t, Group group);
    }
}
