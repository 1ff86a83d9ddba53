/*
 * Loads a whole COM stream into memory and reads typed values from it with a BinaryReader. The
 * byte order comes from a two-byte marker at the start. Strings are a 32-bit length followed by
 * the characters plus a terminator; each character is byte-swapped when the detected order differs
 * from the host's.
 */
using System;
using System.IO;
using System.Text;

namespace SyreNor.Utilities
{
	class StreamReader
	{
		readonly BinaryReader streamReader;
		readonly Encoding hostEncoding = Encoding.Unicode;
		readonly Encoding readEncoding = Encoding.Unicode;

		public StreamReader(StreamWrapper stream)
		{
			// Rewinds the COM stream so that GetStreamData copies it from the start.
			stream.Stream.Seek(0, 0, out _);

			hostEncoding = BitConverter.IsLittleEndian ? Encoding.Unicode : Encoding.BigEndianUnicode;

			var ms = new MemoryStream(GetStreamData(stream));
			var test = new BinaryReader(ms, Encoding.Unicode);
			// The marker is read little-endian and consumed in both branches; the big-endian
			// reader shares the MemoryStream, so either reader starts after the first two bytes.
			var encoding = test.ReadUInt16();
			if (encoding == 0xE4D9)
			{
				readEncoding = Encoding.BigEndianUnicode;
				streamReader = new BinaryReader(ms, Encoding.BigEndianUnicode);
			}
			else
			{
				readEncoding = Encoding.Unicode;
				streamReader = test;
			}
		}

		public string ReadString()
		{
			var t = new char[1] {(char) 0};
			var s = string.Empty;
			var length = ReadInt32();
			if (length > 0)
			{
				// Reads one character past the length, then trims NUL characters from both ends: a
				// length of 3 over "abc\0" gives "abc". A length of zero or below reads nothing
				// more and returns the empty string.
				s = new string(ReadChars(length + 1));
				s = s.Trim(t);
				// On a little-endian host with the big-endian marker, hostEncoding is Unicode and
				// readEncoding BigEndianUnicode, so the two bytes of every character are reversed.
				if (hostEncoding != readEncoding)
				{
					var swp = new char[s.Length];
					for (var i = 0; i < s.Length; i++)
					{
						swp[i] = SwapByte(s[i]);
					}

					s = new string(swp); //s is now the swapped string
				}
			}

			return s;
		}

		static char SwapByte(char inChar)
		{
			var result = BitConverter.GetBytes(inChar);
			Array.Reverse(result);
			return BitConverter.ToChar(result, 0);
		}

		public bool ReadBoolean()
		{
			return streamReader.ReadBoolean();
		}

		public byte ReadByte()
		{
			return streamReader.ReadByte();
		}

		public byte[] ReadBytes(int count)
		{
			return streamReader.ReadBytes(count);
		}

		public char ReadChar()
		{
			return streamReader.ReadChar();
		}

		public char[] ReadChars(int count)
		{
			return streamReader.ReadChars(count);
		}

		public decimal ReadDecimal()
		{
			return streamReader.ReadDecimal();
		}

		public double ReadDouble()
		{
			return streamReader.ReadDouble();
		}

		public short ReadInt16()
		{
			return streamReader.ReadInt16();
		}

		public int ReadInt32()
		{
			return streamReader.ReadInt32();
		}

		public long ReadInt64()
		{
			return streamReader.ReadInt64();
		}

		public sbyte ReadSByte()
		{
			return streamReader.ReadSByte();
		}

		public float ReadSingle()
		{
			return streamReader.ReadSingle();
		}

		public ushort ReadUInt16()
		{
			return streamReader.ReadUInt16();
		}

		public uint ReadUInt32()
		{
			return streamReader.ReadUInt32();
		}

		public ulong ReadUInt64()
		{
			return streamReader.ReadUInt64();
		}

		static byte[] GetStreamData(StreamWrapper stream)
		{
			stream.Stream.Stat(out Ans.ComponentSystem.Interop.ANSSTATSTG stat, 0);
			ulong size = stat.cbSize.QuadPart;
			// The buffer is sized from Stat's reported size, so the stream is read in one call.
			var buffer = new byte[size];
			stream.Stream.Read(out buffer[0], (uint) size, out uint read);
			return buffer;
		}
	}
}
