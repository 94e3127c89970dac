namespace Dalrenex.Backend
{
    public interface ICommunicationPort : System.IDisposable
    {
        /// <summary>
        /// Data and length are passed separately, so only the first length bytes of a buffer count,
        /// not the whole array.
        /// </summary>
        DataReceivedHandler Handler { get; set; }

        bool IsConnected { get; }

        void Open(string serialNumber, uint baudrate, bool handshake);

        /// <summary>
        /// Send data thought communication port, buffer of given length.
        /// </summary>
        /// <param name="data">Buffer with data to send.</param>
        /// <param name="length">Size of the buffer in bytes.</param>
        void SendData(byte[] data, uint length);

    }
}
