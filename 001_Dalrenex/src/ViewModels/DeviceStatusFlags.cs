/*
 * Defines per-device status bits, each a distinct power of two, so they combine without loss
 * (Reading | Recording = 48), plus a callback taking one device view model.
 */
using System;

namespace Dalrenex.ViewModels
{
    public delegate void DeviceDelegate(DeviceVm d);

    [Flags]
    public enum DeviceStatusFlags
    {
        Default = 0,
        AudioA = 1,
        AudioB = 2,
        AudioC = 4,
        AudioD = 8,
        Reading = 16,
        Recording = 32,
        TeacherLink = 64,
        Conversation = 128,
        TeacherWire = 256,
        Warning = 512,
        Speak = 1024,
        LastFlag = 2048,
    };

}
