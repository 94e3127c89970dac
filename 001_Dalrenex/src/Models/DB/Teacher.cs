using SQLite;

namespace Dalrenex.Models.DB
{
    public class Teacher
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public override string ToString()
        {
            // Trim drops the stray space when either name is empty or null.
            return (FirstName + " " + LastName).Trim();
        }
    }
}
