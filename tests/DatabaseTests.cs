/*
 * Tests of the student database provider and the logic built on it. Each test opens a provider on
 * a new temporary folder and adds teachers, groups and students. It then checks what comes back
 * from a new provider on the same folder, from ClassLogic, from MetadataProvider or from the DI
 * container.
 */
using System.IO;
using System.Linq;
using Dalrenex.Backend;
using Dalrenex.Data;
using Dalrenex.Logic;
using Dalrenex.Models.DB;
using Xunit;

public class DatabaseTests
{
    /// <summary>
    /// A unique folder per test keeps each test's stored data apart from the others.
    /// </summary>
    private static string NewFolder()
    {
        var folder = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void TeachersGroupsAndStudentsAreKeptAfterARestart()
    {
        var folder = NewFolder();
        var db = new DatabaseStudentDataProvider(folder);
        var teacher = new Teacher { FirstName = "Anna", LastName = "Nowak" };
        db.AddTeacher(teacher);
        var group = new Group { Name = "2B" };
        db.AddGroup(group);
        db.AddGroup(new Group { Name = "3C" });
        db.AddStudent(new Student { FirstName = "Jan", LastName = "Kos", Seat = 0, Avatar = "jan.png" }, group);
        db.AddGroupForTeacher(teacher, group);
        // File.WriteAllText does not create folders, so the avatars folder must already have been
        // made by the provider.
        File.WriteAllText(Path.Combine(folder, "avatars", "jan.png"), "");

        // A second provider on the same folder acts as a restart, so every check below must come
        // from what the first provider stored.
        db = new DatabaseStudentDataProvider(folder);

        Assert.True(db.GroupExists("2B"));
        Assert.False(db.GroupExists("4D"));
        Assert.True(db.TeacherExistsWithTheSameName(new Teacher { FirstName = "Anna", LastName = "Nowak" }));
        Assert.Equal(new[] { "2B" }, db.GetGroupsForTeacher(teacher).Select(g => g.Name));
        var assignment = db.GetTeacherGroupAssignment(teacher);
        Assert.True(assignment[group]);
        // The assignment lists every group, with false for 3C, which the teacher was never given.
        Assert.False(assignment.Single(a => a.Key.Name == "3C").Value);
        var student = db.GetStudentsForGroup(group, 24).Single();
        Assert.Equal("Jan Kos", student.ToString());
        Assert.True(db.AvatarExists(student));

        student.LastName = "Wrona";
        db.UpdateDbObject(student);
        db.RemoveGroupForTeacher(teacher, group);
        Assert.Equal("Jan Wrona", db.GetStudentsForGroup(group, 24).Single().ToString());
        Assert.Empty(db.GetGroupsForTeacher(teacher));

        db.DeleteGroup(group);
        db.DeleteTeacher(teacher);
        Assert.Equal(new[] { "3C" }, db.GetGroups().Select(g => g.Name));
        Assert.Empty(db.GetTeachers());
        // Deleting the group also leaves it with no students.
        Assert.Empty(db.GetStudentsForGroup(group, 24));
    }

    [Fact]
    public void TheSelectedGroupFillsItsSeatsAndNamesTheRecordings()
    {
        var db = new DatabaseStudentDataProvider(NewFolder());
        var group = new Group { Name = "2B" };
        db.AddGroup(group);
        db.AddStudent(new Student { FirstName = "Jan", LastName = "Kos", Seat = 0 }, group);
        db.AddStudent(new Student { FirstName = "Ewa", LastName = "Lis", Seat = 1 }, group);
        var classLogic = new ClassLogic(db) { NumberOfDevices = 24, SelectedGroup = group };

        var seats = classLogic.StudentList;

        // StudentList has one entry per device, 24 here. Seats 0 and 1 hold the two students and
        // every other seat is null.
        Assert.Equal(24, seats.Count);
        Assert.Equal(new[] { "Jan Kos", "Ewa Lis" }, seats.Take(2).Select(s => s.ToString()));
        Assert.All(seats.Skip(2), s => Assert.Null(s));
        // For channels 1, 5 and 32 the only author expected is Ewa Lis, the student at seat 1. The
        // album is the group name, and the title starts with it.
        var metadata = new MetadataProvider(classLogic).GetAuthorMetadata(new System.Collections.Generic.List<int> { 1, 5, 32 });
        Assert.Equal("2B", metadata.Album);
        Assert.Equal("Ewa Lis", metadata.Author);
        Assert.StartsWith("2B", metadata.Title);
        // A single channel 0 gives the student at seat 0.
        Assert.Equal("Jan Kos", new MetadataProvider(classLogic).GetAuthorMetadata(0).Author);
    }

    [Fact]
    public void TheProgramResolvesTheDatabaseThroughDi()
    {
        Unit.Start();
        Assert.IsType<DatabaseStudentDataProvider>(Di.Resolve<IStudentDataProvider>());
        // Resolving IClassLogic twice must give the same object, so the container shares one
        // instance.
        Assert.Same(Di.Resolve<IClassLogic>(), Di.Resolve<IClassLogic>());
    }
}
