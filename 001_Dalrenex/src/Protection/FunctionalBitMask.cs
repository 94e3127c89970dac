/*
 * Defines combinable feature bits held in a 16-bit value; None means no bit is set.
 */
using System;

namespace Dalrenex.Protection
{
    [Flags()]
    public enum FunctionalBitMask : ushort
    {
        None = 0,
        TestModeInGroups = 0x0001,
        TestModeInReadingAll = 0x0002,
        MicTypeSpecified = 0x0004,
        DynamicMics = 0x0008,
    }
}
