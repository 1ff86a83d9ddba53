using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>The constructors of <see cref="NetworkMessage"/>: a new message from this machine, or one read back.</summary>
	internal sealed partial class NetworkMessage
	{
		/// <summary>A message from this machine, now, with no command, values or data yet.</summary>
		private NetworkMessage()
		{
			_command = NetworkMessageCommand.Undefined;
			_machineName = Environment.MachineName;
			IPAddress[] addresses;
			try
			{
				addresses = Dns.GetHostAddresses(Dns.GetHostName());
			}
			catch (SocketException)
			{
				addresses = new IPAddress[0];
			}
			_machineAddresses = addresses;
			_date = DateTime.UtcNow;
			_values = new LicenseValuesDictionary();
		}

		/// <summary>
		/// Reads one message in the form <see cref="ToBinary"/> writes: a format byte (0x80 set when the rest is
		/// encrypted), the command byte, the whole length (4 bytes), then the body. An encrypted message read
		/// without a key stays encrypted (<see cref="Decrypt"/> reads it later).
		/// </summary>
		private NetworkMessage(Stream stm, byte[] key)
		{
			byte[] header = new byte[6];
			ReadExactly(stm, header, 0, 6);
			if ((header[0] & 0x7F) != NetworkMessageFormat) throw new InvalidOperationException("Unknown network message format.");
			_command = (NetworkMessageCommand)header[1];
			int length = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(header, 2));
			if (length < 6) throw new InvalidOperationException("Invalid network message length.");
			byte[] body = new byte[length - 6];
			ReadExactly(stm, body, 0, body.Length);

			if ((header[0] & 0x80) != 0)
			{
				if (key == null)
				{
					byte[] whole = new byte[length];
					Buffer.BlockCopy(header, 0, whole, 0, 6);
					Buffer.BlockCopy(body, 0, whole, 6, body.Length);
					_encrypted = whole;
					return;
				}
				using (SymmetricAlgorithm aes = Toolbox.GetAes(false))
				{
					aes.Padding = PaddingMode.PKCS7;
					aes.Mode = CipherMode.CBC;
					body = aes.CreateDecryptor(key, new byte[16]).TransformFinalBlock(body, 0, body.Length);
					aes.Clear();
				}
			}

			using (MemoryStream content = new MemoryStream(body, false))
			{
				byte[] readBuffer = new byte[256];
				byte[] data = new byte[8];
				ReadExactly(content, data, 0, 8);
				_date = new DateTime(IPAddress.NetworkToHostOrder(BitConverter.ToInt64(data, 0)));

				_machineName = ReadString(content, ref readBuffer);

				int count = content.ReadByte();
				if (count < 0) throw new InvalidOperationException();
				_machineAddresses = new IPAddress[count];
				for (int i = 0; i < count; i++)
				{
					int size = content.ReadByte();
					if (size < 0) throw new InvalidOperationException();
					byte[] address = new byte[size];
					ReadExactly(content, address, 0, size);
					_machineAddresses[i] = new IPAddress(address);
				}

				_values = new LicenseValuesDictionary();
				data = new byte[4];
				ReadExactly(content, data, 0, 4);
				count = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(data, 0));
				for (int i = 0; i < count; i++)
				{
					string name = ReadString(content, ref readBuffer);
					_values[name] = ReadString(content, ref readBuffer);
				}

				_data = ReadBytes(content);
				_checksum = ReadBytes(content);
			}
		}

		/// <summary>A length (4 bytes) and that many bytes; -1 is null.</summary>
		private static byte[] ReadBytes(Stream stm)
		{
			byte[] data = new byte[4];
			ReadExactly(stm, data, 0, 4);
			int length = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(data, 0));
			if (length == -1) return null;
			data = new byte[length];
			ReadExactly(stm, data, 0, length);
			return data;
		}

		private static void ReadExactly(Stream stm, byte[] buffer, int offset, int count)
		{
			while (count > 0)
			{
				int read = stm.Read(buffer, offset, count);
				if (read <= 0) throw new InvalidOperationException("The network message ended early.");
				offset += read;
				count -= read;
			}
		}
	}
}
