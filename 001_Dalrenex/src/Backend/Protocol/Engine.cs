/*
 * Ties an ICommunicationPort to an ApProtocol decoder. Chunks from the port's Handler are decoded;
 * each good frame is copied, parsed into an ApPacket and raised through PacketReceived. Protocol
 * errors and parse failures are logged and raised through Error. Outgoing data is framed by the
 * protocol and written to the port under a lock, one SendData at a time. Each send first checks
 * IsConnected and only logs when the port is closed. Dispose disposes the port, so the engine owns
 * it.
 */
using System;
using System.Diagnostics.Contracts;
using log4net;

namespace Dalrenex.Backend.Protocol
{
    public class Engine : IDisposable
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(Engine));
        private readonly object _receiverDriverLockObject = new object();
        private readonly ICommunicationPort _port;
        /// <summary>
        /// Holds decoder state for this port's byte stream, so it should be fed only from
        /// PortDataReceivedHandler.
        /// </summary>
        public ApProtocol Protocol;

        public Engine(ICommunicationPort port)
        {
            _port = port;
            Protocol = new ApProtocol(ApPacketReceived, ErrorIndicator, true);
            // Set in the constructor after the protocol, so data that arrives before anyone
            // subscribes is decoded and dropped.
            _port.Handler = PortDataReceivedHandler;
        }
    
        private void PortDataReceivedHandler(byte[] array, uint size)
        {
            Protocol.NewByteArray(array, size);
            Protocol.FlushTrashData();
        }

        /// <summary>
        /// Copies the body because the protocol reuses its buffer for the next frame. Parse
        /// exceptions are caught here so they never reach the port's receive path.
        /// </summary>
        private void ApPacketReceived(byte[] packet, int size)
        {
            var content = new byte[size];
            for (int i = 0; i < size; ++i)
                content[i] = packet[i];

            try
            {
                var apPacket = new ApPacket(content, 0);
                OnNetPacketReceived(apPacket);
            }
            catch (Exception e)
            {
                _log.Error("Cannot parse received packet", e);
                OnError("Cannot parse received packet " + e.Message);
            }
        }

        /// <summary>
        /// Maps the error to a log and Error message; kinds not listed, such as DataPacketToLong,
        /// get the generic "Wrong protocol error value" text.
        /// </summary>
        private void ErrorIndicator(ProtocolError error, byte[] payload, int size, params int[] errorData)
        {
            string message = "";
            switch (error)
            {
                case ProtocolError.DoubleStartByte:
                    message = "double start byte received";
                    break;
                case ProtocolError.TrashDataReceived:
                    // Copies only the reported size from the reused trash buffer, decodes it as
                    // ASCII and escapes control characters before logging.
                    var copy = new byte[size];
                    Array.Copy(payload, copy, size);
                    var asStr = System.Text.Encoding.ASCII.GetString(copy);
                    message = String.Format("trash data received:{0}", Logger.EscapeControlChars(asStr));
                    break;
                case ProtocolError.CrcError:
                    message = "received crc error";
                    break;
                default:
                    message = String.Format("Wrong protocol error value: {0}", error);
                    break;
            }
            _log.Error(message);
            OnError(message);
        }

        public event PacketReceivedHandler PacketReceived;

        public event PacketSentHandler PacketSent;

        public event ErrorReceivedHandler Error;

        public bool IsConnected
        {
            get { return _port.IsConnected; }
        }

        /// <summary>
        /// Exceptions thrown by subscribers are logged and swallowed, so one failing handler does
        /// not stop decoding of later data.
        /// </summary>
        private void OnNetPacketReceived(ApPacket packet)
        {
            if (PacketReceived != null)
            {
                try
                {
                    PacketReceived(packet);
                }
                catch (Exception e)
                {
                    _log.Error("exception while handling new packet event", e);
                }
            }
        }

        private void OnNetPacketSent(object sender, ApPacket packet)
        {
            if (PacketSent != null)
            {
                PacketSent(sender, packet);
            }
        }

        private void OnError(string message)
        {
            if (Error != null)
            {
                Error(message);
            }
        }

        public void SendRequestPacket(byte requestByte)
        {
            if (!IsConnected)
            {
                _log.Error("Trying to send packet when the port is closed");
                return;
            }
            // An empty body framed with a header needs at most 8 bytes, so 20 always fits.
            var apPacket = new byte[20];
            var length = Protocol.CreatePacketWithHeader(requestByte, new byte[0], 0, apPacket);
            lock (_receiverDriverLockObject)
            {
                _port.SendData(apPacket, length);
            }
        }

        public void SendRawPacketWithHeader(byte header, byte[] input, ushort inputLength)
        {
            if (!IsConnected)
            {
                _log.Error("Trying to send packet when the port is closed");
                return;
            }
            // The worst case is 8 + 2 × inputLength bytes, so an inputLength of up to 21 always
            // fits in 50; longer bodies fit only if few bytes need escaping.
            var apPacket = new byte[50];
            var length = Protocol.CreatePacketWithHeader(header, input, inputLength, apPacket);
            lock (_receiverDriverLockObject)
            {
                _port.SendData(apPacket, length);
            }
        }

        public void SendPacket(ApPacket packet, object sender)
        {
            if (!IsConnected)
            {
                _log.Error("Trying to send packet when the port is closed");
                return;
            }
            var apPacketBuffer = Protocol.CreateRsPacket(packet);
            lock (_receiverDriverLockObject)
            {
                _port.SendData(apPacketBuffer, (uint) apPacketBuffer.Length);
            }
            // PacketSent fires only after the frame has been handed to the port, carrying the
            // given sender (null from the one-argument overload).
            OnNetPacketSent(sender, packet);
            _log.Debug(packet.ToString());
        }

        public void SendPacket(ApPacket packet)
        {
            SendPacket(packet, null);
        }

        #region IDisposable Members

        public void Dispose()
        {
            _port.Dispose();
        }

        #endregion

        public ushort CreatePacketWithHeader(byte header, byte[] input, ushort inputLength, byte[] output)
        {
            return Protocol.CreatePacketWithHeader(header, input, inputLength, output);
        }
    }
}
