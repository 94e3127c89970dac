/*
 * Holds one writable static value, MaxStudentsInConvoMode, starting at 3.
 */
namespace Dalrenex.Transport
{
     public class TransportConfig
    {
        public static int MaxStudentsInConvoMode = 3;
    }
}
