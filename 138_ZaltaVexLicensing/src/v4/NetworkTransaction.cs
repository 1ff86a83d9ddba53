/*
 * Turns a command into a binary frame and back: the command, the sender's machine name and
 * addresses, a date, string values, and optional data and checksum bytes, with an optional AES
 * layer. ToBinary writes the frame, and WriteString and ReadString encode its strings the same
 * way. FromBinary, FromStream and Decrypt each build a message from a stream and a key. While a
 * message still holds encrypted bytes, every content getter throws. Decrypt returns a new readable
 * message and leaves the encrypted one unchanged.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using ZaltaVex.Licensing.v3;
using ZaltaVex.Licensing.v4;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// Network messaging class
	/// </summary>
	[Serializable]
	internal sealed partial class NetworkMessage
	{
		public const int NetworkMessageFormat = 1;

		NetworkMessageCommand _command;

		byte[] _encrypted;

		readonly string _machineName;
		readonly IPAddress[] _machineAddresses;
		readonly DateTime _date;
		readonly LicenseValuesDictionary _values;

		byte[] _data;
		byte[] _checksum;

		public NetworkMessage(NetworkMessageCommand command) : this()
		{
			_command = command;
		}

		/// <summary>
		/// Builds a hex dump with 16 bytes per line: an address column, the hex bytes grouped by
		/// four, then the same bytes as characters, with control characters shown as dots.
		/// indexAdjustment only shifts the printed address, so a dump starting at offset 16 with
		/// adjustment -16 is labelled 0.
		/// </summary>
		static string GetDumpString(byte[] data, int offset, int count, int indexAdjustment)
		{
			if (data == null) throw new ArgumentNullException("data");
			if (offset > data.Length || ((offset + count) > data.Length) || (offset < 0)) throw new ArgumentOutOfRangeException("data", offset, null);

			StringBuilder sb = new StringBuilder(data.Length * 5);
			for (int i = offset, imax = offset + count; i < imax; i += 16)
			{
				// Address
				sb.AppendFormat("{0,8:}: ", i + indexAdjustment);

				for (int j = 0; j < 16; j++)
				{
					if ((i + j) < imax) sb.AppendFormat("{0:X2} ", data[i + j]);
					else sb.Append("   ");
					if ((j % 4) == 3) sb.Append(" ");
				}

				for (int j = 0; j < 16; j++)
				{
					if ((i + j) < imax)
					{
						if (char.IsControl((char)data[i + j])) sb.Append(".");
						else sb.Append((char)data[i + j]);
					}
					else sb.Append(" ");
				}

				sb.Append(Environment.NewLine);
			}
			return sb.ToString();
		}

		public NetworkMessageCommand Command
		{
			get { return _command; }
			// The command can be set only once, from Undefined. Setting it again to the value it
			// already has is allowed; any other value throws.
			set
			{
				if ((_command != value) && (_command != NetworkMessageCommand.Undefined)) throw new SecureLicenseException("E_ReadOnlyProperty", "Command");
				_command = value;
			}
		}

		public bool IsEncrypted
		{
			get { return (_encrypted != null); }
		}

		public string MachineName
		{
			get
			{
				AssertNotEncrypted();
				return _machineName;
			}
		}

		public string ProcessId
		{
			get { return this.Values["ProcessId"]; }
			set { this.Values["ProcessId"] = value; }
		}

		public IPAddress[] MachineAddresses
		{
			get
			{
				AssertNotEncrypted();
				return _machineAddresses;
			}
		}

		public DateTime Date
		{
			get
			{
				AssertNotEncrypted();
				return _date;
			}
		}

		public LicenseValuesDictionary Values
		{
			get
			{
				AssertNotEncrypted();
				return _values;
			}
		}

		public byte[] Data
		{
			get
			{
				AssertNotEncrypted();
				return _data;
			}
			set
			{
				AssertNotEncrypted();
				_data = value;
			}
		}

		public byte[] Checksum
		{
			get
			{
				AssertNotEncrypted();
				return _checksum;
			}
			set
			{
				AssertNotEncrypted();
				_checksum = value;
			}
		}

		void AssertNotEncrypted()
		{
			if (_encrypted != null) throw new InvalidOperationException("Network message is still encrypted.");
		}

		/// <summary>
		/// Header layout: byte 0 holds the format, with 0x80 added when a key is given (1 becomes
		/// 0x81). Byte 1 holds the command. Bytes 2–5 hold the total frame length in big-endian
		/// order; they are written as zeros first and filled in at the end.
		/// </summary>
		public byte[] ToBinary(byte[] key)
		{
			byte[] data;

			using (MemoryStream stm = new MemoryStream())
			{
				// Validate state to see if message can be created
				if (_machineName == null || _machineAddresses == null || _command == NetworkMessageCommand.Undefined)
					throw new InvalidOperationException("Invalid state.");

				// A message that is still encrypted is returned as its stored bytes, after the
				// state check and without using the key.
				if (_encrypted != null)
				{
					return _encrypted;
				}

				stm.WriteByte((byte)(NetworkMessageFormat | (key != null ? 0x80 : 0x00)));
				stm.WriteByte((byte)_command);

				data = new byte[4];
				stm.Write(data, 0, data.Length);

				// The date is stored as its 8-byte tick count in big-endian order.
				data = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(_date.Ticks));
				stm.Write(data, 0, data.Length);

				WriteString(stm, _machineName);

				// The address count and each address's length are single bytes (an IPv4 address is
				// 4 bytes long, an IPv6 address 16).
				stm.WriteByte((byte)_machineAddresses.Length);
				foreach (IPAddress address in _machineAddresses)
				{
					data = address.GetAddressBytes();
					stm.WriteByte((byte)data.Length);
					stm.Write(data, 0, data.Length);
				}

				data = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(_values.Count));
				stm.Write(data, 0, data.Length);
				foreach (DictionaryEntry entry in _values)
				{
					WriteString(stm, entry.Key as string);
					// Keys and values are cast to string, so a value that is not a string is
					// written as null.
					WriteString(stm, entry.Value as string);
				}

				// A length of -1 marks null data or a null checksum, which the reader can tell
				// apart from an empty array.
				data = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((_data == null) ? -1 : _data.Length));
				stm.Write(data, 0, data.Length);
				if (_data != null) stm.Write(_data, 0, _data.Length);

				data = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((_checksum == null) ? -1 : _checksum.Length));
				stm.Write(data, 0, data.Length);
				if (_checksum != null) stm.Write(_checksum, 0, _checksum.Length);

				data = stm.ToArray();
			}

			if (key != null)
			{
				using (SymmetricAlgorithm aes = Toolbox.GetAes(false))
				{
					aes.Padding = PaddingMode.PKCS7;
					aes.Mode = CipherMode.CBC;

					byte[] iv = new byte[16];
					// Only the bytes after the 6-byte header are encrypted. For example, a 50-byte
					// frame leaves 44 bytes, which PKCS7 pads to 48, so the final frame is 54
					// bytes and bytes 2–5 hold 54.
					byte[] encrypted = aes.CreateEncryptor(key, iv).TransformFinalBlock(data, 6, data.Length - 6);

					byte[] final = new byte[6 + encrypted.Length];
					Buffer.BlockCopy(data, 0, final, 0, 6);
					data = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(final.Length));
					Buffer.BlockCopy(data, 0, final, 2, data.Length);
					Buffer.BlockCopy(encrypted, 0, final, 6, encrypted.Length);

					aes.Clear();

					return final;
				}
			}
			else
			{
				byte[] length = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(data.Length));
				Buffer.BlockCopy(length, 0, data, 2, length.Length);

				return data;
			}
		}

		static void WriteString(Stream stm, string value)
		{
			if (value == null)
			{
				// These four bytes read back as -1, which ReadString returns as null.
				stm.Write(new byte[4] { 255, 255, 255, 255 }, 0, 4);
				return;
			}

			byte[] strdata = Encoding.UTF8.GetBytes(value);
			byte[] data = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(strdata.Length));
			stm.Write(data, 0, data.Length);
			stm.Write(strdata, 0, strdata.Length);
		}

		/// <summary>
		/// Reads a 4-byte big-endian length, then that many UTF-8 bytes. readBuffer is shared
		/// between calls and replaced only when it is too small for the string.
		/// </summary>
		static string ReadString(Stream stm, ref byte[] readBuffer)
		{
			byte[] data = new byte[4];
			int result = stm.Read(data, 0, 4);
			if (result != 4) throw new InvalidOperationException();
			int length = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(data, 0));
			if (length == -1) return null;
			if (readBuffer.Length < length) readBuffer = new byte[length];
			stm.Read(readBuffer, 0, length);
			return Encoding.UTF8.GetString(readBuffer, 0, length);
		}

        public static NetworkMessage FromBinary(byte[] data, int offset, int count, byte[] key)
		{
			if (data == null) throw new ArgumentNullException("data");
			using (MemoryStream stm = new MemoryStream(data, offset, count, false))
			{
				return new NetworkMessage(stm, key); 
			}
		}

		public static NetworkMessage FromBinary(byte[] data, byte[] key)
		{
			if (data == null) throw new ArgumentNullException("data");
			return FromBinary(data, 0, data.Length, key);
		}

		public static NetworkMessage FromStream(Stream stream, byte[] key)
		{
			return new NetworkMessage(stream, key);
		}

		public override string ToString()
		{
			return string.Format("NetworkMessage ({0})", _command);
		}

		/// <summary>
		/// Reads the stored encrypted bytes again with the given key and returns a new message;
		/// this message stays encrypted.
		/// </summary>
		public NetworkMessage Decrypt(byte[] key)
		{
			using (MemoryStream stm = new MemoryStream(_encrypted, false))
			{
				return new NetworkMessage(stm, key);
			}
		}
	}

	#region Message

	/// <summary>
	/// Carries a network command and its result to an event handler.
	/// </summary>
	internal class NetworkMessageEventArgs : EventArgs
	{
		NetworkMessageCommand _command;
		NetworkMessageResult _result;

		public NetworkMessageEventArgs()
		{
		}

		public NetworkMessageCommand Command
		{
			get { return _command; }
			set { _command = value; }
		}

		public NetworkMessageResult Result
		{
			get { return _result; }
			set { _result = value; }
		}
	}
	#endregion
}
