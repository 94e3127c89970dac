/*
 * Lists which sub-panel of the task panel is shown, with None as the zero default.
 */
using System.Windows;
using Dalrenex.Commands;
using Dalrenex.Transport;

namespace Dalrenex.ViewModels
{
    public enum VisibleSubTaskPanel
    {
        None,
        GroupSelection,
        GroupManualSelection,
        GroupOptions,
        ReadingAllOptions,
        ConversationOptions,
        InitialFunctions,
        LectureModeFunctions,
        SelfPcFunctions,
    };
}
