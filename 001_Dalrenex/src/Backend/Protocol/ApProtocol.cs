/*
 * Frames and unframes a byte-stuffed serial protocol: a frame is BeginChar, two CRC bytes, the
 * body, then EndChar, and any control byte inside is sent as EscapeChar followed by the byte XOR
 * 0x20. Receiving is a byte-at-a-time state machine (NewByte, NewByteArray or the blocking
 * ReadPacketFromStream) sharing the _packet, _trashData and CRC state. Bytes outside a frame
 * collect as trash reported through the ErrorIndicator callback, and a body whose CRC16 matches
 * goes to the PacketReceived callback. Sending builds escaped frames; the header variants put the
 * header byte first in the body. Because the state belongs to the instance, one instance serves
 * one stream.
 */
using System.Collections.Generic;
using System.IO;

namespace Dalrenex.Backend.Protocol
{
	public class ApProtocol
	{
		/// <summary>
		/// Control bytes are escaped with XOR 0x20: 0x7E becomes 0x7D 0x5E, 0x7F becomes 0x7D 0x5F,
		/// and 0x7D becomes 0x7D 0x5D.
		/// </summary>
		public const byte BeginChar = 0x7E;
		public const byte EndChar = 0x7F;
		public const byte EscapeChar = 0x7D;
		/// <summary>
		/// Limit on body bytes after the two CRC bytes; when a body reaches it, ApplyChar drops the
		/// frame.
		/// </summary>
		public const int MaxPacketSize = 500;

		public delegate void PacketReceived(byte[] packet, int size);

		/// <summary>
		/// For CrcError, errorData carries the computed CRC followed by the received one.
		/// </summary>
		public delegate void ErrorIndicator(ProtocolError error, byte[] payload, int size, params int[] errorData);
        public const int MaxTrashDataSize = 500;
		private Crc16 _crcModule;

		/// <summary>
		/// The first CRC byte received goes to index 1 and the second to index 0, which makes the
		/// first byte the low half of the received value.
		/// </summary>
		private byte[] _crcBytes = new byte[2];
		private byte[] _packet;
		private int _packetPosition;

		private byte[] _trashData;
		private int _trashDataPosition;

		/// <summary>
		/// Kept across NewByte calls, so an escape pair split between two received chunks still
		/// decodes.
		/// </summary>
		private bool _escapeNextCharacter;

		private bool _packetStarted;
		/// <summary>
		/// Values 0 and 1 route the next byte into _crcBytes; from 2 on, bytes go into the body.
		/// </summary>
		private byte _crcCounter;

		public ApProtocol(ApProtocol.PacketReceived packetReceived, ApProtocol.ErrorIndicator errorIndicator) : this(packetReceived, errorIndicator, false)
		{
		}

		
		PacketReceived _apProtocolPacketReceived;
		ErrorIndicator _errorIndicator;

		public ApProtocol(PacketReceived packetReceived, ErrorIndicator errorIndicator, bool bigEndian)
		{
			_apProtocolPacketReceived = packetReceived;
			_errorIndicator = errorIndicator;
			_escapeNextCharacter = false;
			_packet = new byte[ApProtocol.MaxPacketSize];
			
			_trashData = new byte[ApProtocol.MaxTrashDataSize];
			_crcModule = new Crc16(false);
		}

        ~ApProtocol() { }

		/// <summary>
		/// Engine calls this after each received chunk, so trash is reported per chunk instead of
		/// only at the next BeginChar or once 500 bytes pile up.
		/// </summary>
		public void FlushTrashData()
		{
			if (_trashDataPosition > 0)
			{
				_errorIndicator(ProtocolError.TrashDataReceived, _trashData, _trashDataPosition);
				_trashDataPosition = 0;
			}
		}

		/// <summary>
		/// Flushes trash first so errors are reported in stream order. A BeginChar inside an open
		/// frame reports the partial frame as DoubleStartByte and starts over.
		/// </summary>
		private void PacketStartReceived()
		{
			FlushTrashData();
			if (_packetStarted)
			{
				_errorIndicator(ProtocolError.DoubleStartByte, _packet, _packetPosition);
			}
			_packetPosition = 0;
			_packetStarted = true;
			_crcCounter = 0;
		}

		/// <summary>
		/// Does nothing if no frame is open, e.g. after an overlong frame was dropped. The CRC
		/// covers only the body, not the two CRC bytes; received bytes 0x34 then 0x12 give readCrc
		/// 0x1234.
		/// </summary>
		private void PacketEndReceived()
		{
			if (_packetStarted)
			{
				ushort crc = _crcModule.ComputeChecksumWithOffset(_packet, 0, _packetPosition);

				ushort readCrc = (ushort)(_crcBytes[1] | (_crcBytes[0] << 8));

				if (crc == readCrc)
				{
					_apProtocolPacketReceived(_packet, _packetPosition);
				}
				else
				{
					_errorIndicator(ProtocolError.CrcError, _packet, _packetPosition, crc, readCrc);
				}

				_packetPosition = 0;
				_packetStarted = false;
			}
		}

		/// <summary>
		/// After overflow _packetStarted goes false, so in NewByte the rest of that frame, up to
		/// the next BeginChar, is treated as trash.
		/// </summary>
		private void ApplyChar(byte ch)
		{
			if (_crcCounter == 0)
			{
				_crcBytes[1] = ch;
				_crcCounter++;
			}
			else if (_crcCounter == 1)
			{
				_crcBytes[0] = ch;
				_crcCounter++;
			}
			else
			{
				_packet[_packetPosition++] = ch;

				if (_packetPosition >= MaxPacketSize)
				{
					_errorIndicator(ProtocolError.DataPacketToLong, new byte[0], 0);
					_packetPosition = 0;
					_packetStarted = false;
				}
			}
		}

		/// <summary>
		/// XOR 0x20 is its own inverse, so the same step both escapes and unescapes.
		/// </summary>
		private byte ConvertChar(byte ch)
		{
			return (byte) (ch ^ 0x20);
		}

		/// <summary>
		/// BeginChar always opens a new frame, even in the middle of a frame or right after
		/// EscapeChar. Outside a frame every other byte, EndChar included, is stored as trash and
		/// reported in blocks of 500.
		/// </summary>
		public void NewByte(byte data)
		{
			switch (data)
			{
				case BeginChar:
					PacketStartReceived();
					return;
				default:
					if (!_packetStarted)
					{
						_trashData[_trashDataPosition++] = data;
						if (_trashDataPosition >= MaxTrashDataSize)
						{
							_errorIndicator(ProtocolError.TrashDataReceived, _trashData, _trashDataPosition);
							_trashDataPosition = 0;
						}
						return;
					}

					switch (data)
					{
						case EndChar:
							PacketEndReceived();
							break;
						case EscapeChar:
							_escapeNextCharacter = true;
							break;
						default:
							if (_escapeNextCharacter)
							{
								ApplyChar(ConvertChar(data));
								_escapeNextCharacter = false;
							}
							else
							{
								ApplyChar(data);
							}
							break;
					}
					break;
			}
		}

        /// <summary>
        /// Only the first length bytes are fed; the rest of the buffer is ignored.
        /// </summary>
        public void NewByteArray(byte[] bytes, uint length)
        {
            for (int i = 0; i < length; i++)
            {
                NewByte(bytes[i]);
            }
        }

        /// <summary>
        /// Blocks until one frame has been read: bytes before BeginChar become trash, and
        /// PacketStartReceived reports them. The method returns at the first EndChar whether the
        /// CRC matched or not. Unlike NewByte, EscapeChar reads its partner byte directly, and the
        /// end of the stream surfaces as BinaryReader's EndOfStreamException.
        /// </summary>
        public void ReadPacketFromStream(BinaryReader br)
        {
            // Clearing here discards any trash left unreported by earlier NewByte use.
            _trashDataPosition = 0;
            byte val;
            do
            {
                val = br.ReadByte();

                if (val != BeginChar)
                {
                    _trashData[_trashDataPosition++] = val;

                    if (_trashDataPosition >= MaxTrashDataSize)
                    {
                        _errorIndicator(ProtocolError.TrashDataReceived, _trashData, _trashDataPosition);
                        _trashDataPosition = 0;
                    }
                }
            } while (val != BeginChar);
            
            PacketStartReceived();

            do
            {
                val = br.ReadByte();

                switch (val)
                {
                    case EndChar:
                        PacketEndReceived();
                        return;
                    case EscapeChar:
                        val = ConvertChar(br.ReadByte());
                        ApplyChar(val);
                        break;
                    case BeginChar:
                        PacketStartReceived();
                        break;
                    default:
                        ApplyChar(val);
                        break;
                }
            } while (true);
        }

        private byte[] EscapeArray(byte[] input)
        {
            var result = new List<byte>();
            foreach (var b in input)
            {
                result.AddRange(EscapeByte(b));
            }
            return result.ToArray();
        } 

        private byte[] EscapeByte(byte b)
        {
            if (b == BeginChar || b == EndChar || b == EscapeChar)
            {
                return new byte[2] { EscapeChar, ConvertChar(b)};
            }
            else
            {
                return new byte[1] {b};
            }
        }

        /// <summary>
        /// Writes one or two bytes at pointer and advances it; the caller's buffer must have room
        /// for the escaped form.
        /// </summary>
        private void WriteEscapeByte(byte b, byte[] output, ref ushort pointer)
        {
            var arr = EscapeByte(b);
            if (arr.Length == 2)
            {
                output[pointer++] = EscapeChar;
                output[pointer++] = arr[1];
            }
            else
            {
                output[pointer++] = arr[0];
            }
        }

        /// <summary>
        /// Builds the frame in a growable list, so no size precondition applies: BeginChar, escaped
        /// CRC, the command byte as is, the escaped payload, then EndChar. The command is passed
        /// separately to the checksum call together with the payload.
        /// </summary>
        public byte[] CreateRsPacket(ApPacket content)
        {
            var escapedPacket = new List<byte>();
            var packet = content.Payload.ToByteArray();
            var crcChecksum = _crcModule.ComputeChecksumBytesWithOffsetAndHeader((byte)content.Command, packet, 0,
                                                                                 packet.Length);
            escapedPacket.Add((byte)BeginChar);
            escapedPacket.AddRange(EscapeArray(crcChecksum));
            escapedPacket.Add((byte) content.Command);
            escapedPacket.AddRange(EscapeArray(packet));
            escapedPacket.Add((byte)EndChar);
            return escapedPacket.ToArray();         
        }

		/// <summary>
		/// Returns the frame length. In the worst case every CRC and body byte is escaped, so
		/// output needs 6 + 2 × inputLength bytes; an empty body gives at least 4 bytes (BeginChar,
		/// two CRC bytes, EndChar).
		/// </summary>
		public ushort CreatePacket(byte[] input, ushort inputLength, byte[] output)
		{
			ushort pointer = 0;
			var crcChecksum = new byte[2];
			crcChecksum = _crcModule.ComputeChecksumBytesWithOffset(input, 0, inputLength);
			output[pointer++] = BeginChar;
			WriteEscapeByte(crcChecksum[0], output, ref pointer);
			WriteEscapeByte(crcChecksum[1], output, ref pointer);
			for (ushort i = 0; i < inputLength; ++i)
			{
				byte b = input[i];
				WriteEscapeByte(b, output, ref pointer);
			}
			output[pointer++] = EndChar;
			return pointer;
		}

		/// <summary>
		/// Same as CreatePacket with the header written escaped before the body, so the worst case
		/// is 8 + 2 × inputLength bytes.
		/// </summary>
		public ushort CreatePacketWithHeader(byte header, byte[] input, ushort inputLength, byte[] output)
		{
			ushort pointer = 0;
			var crcChecksum = new byte[2];
			crcChecksum = _crcModule.ComputeChecksumBytesWithOffsetAndHeader(header, input, 0, inputLength);
			output[pointer++] = BeginChar;
			WriteEscapeByte(crcChecksum[0], output, ref pointer);
			WriteEscapeByte(crcChecksum[1], output, ref pointer);
			WriteEscapeByte(header, output, ref pointer);
			for (ushort i = 0; i < inputLength; ++i)
			{
				byte b = input[i];
				WriteEscapeByte(b, output, ref pointer);
			}
			output[pointer++] = EndChar;
			return pointer;
		}
	}
}
