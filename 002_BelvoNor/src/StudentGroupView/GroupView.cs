using Dalrenex.Models.DB;

namespace BelvoNor.StudentGroupView
{
    /// <summary>
    /// A group in the group list.
    /// </summary>
    public class GroupView
    {
        public GroupView(Group group)
        {
            GroupObject = group;
        }

        public Group GroupObject { get; private set; }

        public override string ToString()
        {
            return GroupObject.Name;
        }
    }
}
