using System;
using System.Collections.Generic;
using System.Linq;
using Dalrenex.Backend;

namespace Dalrenex.Logic
{
    /// <summary>
    /// The tags of a recording: the group as album, the students on the recorded seats (device
    /// ids) as author, the group and the time as title.
    /// </summary>
    public class MetadataProvider : IMetadataProvider
    {
        private readonly IClassLogic _classLogic;

        public MetadataProvider(IClassLogic classLogic)
        {
            _classLogic = classLogic;
        }

        public RecordMetadata GetAuthorMetadata(List<int> studentOrderNumers)
        {
            var students = _classLogic.StudentList;
            var group = _classLogic.SelectedGroup == null ? "" : _classLogic.SelectedGroup.Name;
            var authors = studentOrderNumers.Where(seat => seat >= 0 && seat < students.Count && students[seat] != null)
                .Select(seat => students[seat].ToString());
            return new RecordMetadata
            {
                Title = (group + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm")).Trim(),
                Album = group,
                Author = string.Join(", ", authors)
            };
        }

        public RecordMetadata GetAuthorMetadata(int studentId)
        {
            return GetAuthorMetadata(new List<int> { studentId });
        }
    }
}
