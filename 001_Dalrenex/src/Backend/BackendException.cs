/*
 * The backend's exception type, thrown on failed adapter calls and on a unit without a hardware
 * type, plus the argument types of Driver's connection and fatal-error events.
 */
using System;

namespace Dalrenex.Backend
{
    public class BackendException : Exception
    {
        public BackendException(string message) : base(message)
        {
        }
    }

    public class BackendEventArgs : EventArgs
    {
    }

    public class FatalErrorEventArgs : EventArgs
    {
        public FatalErrorEventArgs(FatalErrorType errorType)
        {
            ErrorType = errorType;
        }

        public FatalErrorType ErrorType { get; private set; }
    }
}
