using System;

namespace Dalrenex.Protection
{
    /// <summary>
    /// Guard catches this from DecodeSerial, logs it and reports the key invalid.
    /// </summary>
    public class ProtectionException : Exception
    {
        public ProtectionException(string message) : base(message)
        {
        }
    }
}
