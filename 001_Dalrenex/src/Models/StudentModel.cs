using Dalrenex.Models.DB;

namespace Dalrenex.Models
{
    /// <summary>
    /// One seat of the selected group; a null student is an empty seat.
    /// </summary>
    public class StudentModel
    {
        public StudentModel(Student student)
        {
            Student = student;
        }

        public Student Student { get; private set; }

        public bool Empty
        {
            get { return Student == null; }
        }

        public string Name
        {
            get { return Empty ? "" : Student.ToString(); }
        }
    }
}
