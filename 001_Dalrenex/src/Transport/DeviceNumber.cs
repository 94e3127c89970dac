/*
 * Gives fixed device indexes: students 0 to 31, teacher 32, audio sources 34 to 37, and 38 as the
 * count.
 */
namespace Dalrenex.Transport
{
    public enum DeviceNumber
    {
        FirstStudent = 0,
        LastStudent = 31,
        Teacher = 32,
        Audio3 = 34,
        Audio4 = 35,
        Audio1Pc = 36,
        Audio2Aux = 37,
        CountOfDevices = 38,
    }

    public delegate void TransportEventHandler(object sender, TransportEventArgs e);
}
