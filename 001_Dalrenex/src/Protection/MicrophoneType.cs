/*
 * Lists microphone kinds; Unknown is zero, so it is the default value.
 */
namespace Dalrenex.Protection
{
    public enum MicrophoneType
    {
        Unknown = 0,
        Electret,
        Dynamic,
    };
}
