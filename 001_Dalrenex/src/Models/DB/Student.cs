using SQLite;

namespace Dalrenex.Models.DB
{
    public class Student
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [Indexed]
        public int GroupId { get; set; }

        /// <summary>
        /// The 0-based seat (station) of the student in its group.
        /// </summary>
        public int Seat { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// The avatar's file name in the avatar folder, or null.
        /// </summary>
        public string Avatar { get; set; }

        public override string ToString()
        {
            return (FirstName + " " + LastName).Trim();
        }
    }
}
