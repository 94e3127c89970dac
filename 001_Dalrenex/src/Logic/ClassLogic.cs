using System.Collections.Generic;
using Dalrenex.Data;
using Dalrenex.Models.DB;
using Dalrenex.Protection;

namespace Dalrenex.Logic
{
    /// <summary>
    /// The selected group and its students, one entry a seat; an empty seat is null.
    /// </summary>
    public class ClassLogic : IClassLogic
    {
        private readonly IStudentDataProvider _dataProvider;
        private int _numberOfDevices;

        public ClassLogic(IStudentDataProvider dataProvider)
        {
            _dataProvider = dataProvider;
        }

        /// <summary>
        /// The number of seats; the licensed student stations unless set.
        /// </summary>
        public int NumberOfDevices
        {
            get { return _numberOfDevices > 0 ? _numberOfDevices : SerialNumber.Instance.StudentDevicesCount; }
            set { _numberOfDevices = value; }
        }

        public Group SelectedGroup { get; set; }

        public List<Student> StudentList
        {
            get
            {
                var seats = new List<Student>(new Student[NumberOfDevices]);
                if (SelectedGroup != null)
                {
                    foreach (var student in _dataProvider.GetStudentsForGroup(SelectedGroup, NumberOfDevices))
                    {
                        seats[student.Seat] = student;
                    }
                }
                return seats;
            }
        }
    }
}
