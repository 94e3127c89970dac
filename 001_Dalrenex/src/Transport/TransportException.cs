/*
 * Exception type raised by transport code, for example on duplicate state keys.
 */
using System;

namespace Dalrenex.Transport
{
    class TransportException : Exception
    {
        public TransportException(string message):base(message)
        {
        }
    }
}
