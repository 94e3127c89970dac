/*
 * Lists the operating modes; Default is zero, so an unset Mode reads as Default.
 */
using Dalrenex.Backend;
using Dalrenex.Models.DB;
using Dalrenex.ViewModels;

namespace Dalrenex.Transport
{
    public enum Mode
    {
        Default,
        Reading,
        ReadingAll,
        ReadingAllTest,
        Convo,
        Lector,
        Groups,
        GroupsManual,
        SelfPc
    }
}
