/*
 * Declares how recording metadata is built, either from a list of numbers or from one student id.
 */
using System.Collections.Generic;
using log4net;
using Dalrenex.Backend;

namespace Dalrenex.Logic
{
    public interface IMetadataProvider
    {
        RecordMetadata GetAuthorMetadata(List<int> studentOrderNumers);
        RecordMetadata GetAuthorMetadata(int studentId);
    }
}
