using SQLite;

namespace Dalrenex.Models.DB
{
    /// <summary>
    /// The assignment of a group to a teacher.
    /// </summary>
    public class TeacherGroup
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [Indexed]
        public int TeacherId { get; set; }

        [Indexed]
        public int GroupId { get; set; }
    }
}
