/*
 * Event data carrying a Mode and an integer argument, both set once by the constructor.
 */
using System;

namespace Dalrenex.Transport
{
    public class TransportEventArgs : EventArgs
    {
        public Mode Mode;
        public int Arg;

        public TransportEventArgs(Mode mode, int arg)
        {
            Mode = mode;
            Arg = arg;
        }
    }
}
