/*
 * Declares class state: a device count, the selected group and a read-only student list.
 */
using System.Collections.Generic;
using Dalrenex.Models.DB;

namespace Dalrenex.Logic
{
    public interface IClassLogic
    {
        int NumberOfDevices { get; set; }
        Group SelectedGroup { get; set; }
        List<Student> StudentList { get; }
    }
}
