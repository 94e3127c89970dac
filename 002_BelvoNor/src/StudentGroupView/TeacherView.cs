using Dalrenex.Models.DB;

namespace BelvoNor.StudentGroupView
{
    /// <summary>
    /// A teacher in the teacher list; the given text stands for an entry without a teacher.
    /// </summary>
    public class TeacherView
    {
        private readonly string _text;

        public TeacherView(Teacher teacher) : this(teacher, null)
        {
        }

        public TeacherView(Teacher teacher, string text)
        {
            Teacher = teacher;
            _text = text;
        }

        public Teacher Teacher { get; private set; }

        public override string ToString()
        {
            return _text ?? Teacher.ToString();
        }
    }
}
