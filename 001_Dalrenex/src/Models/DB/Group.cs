using SQLite;

namespace Dalrenex.Models.DB
{
    public class Group
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [Unique]
        public string Name { get; set; }

        /// <summary>
        /// Equality and hash use Id only, so two unsaved groups, both Id 0, are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as Group;
            return other != null && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
