using System;
using System.IO;
using System.Text;

namespace Gltf
{
	/// <summary>
	/// Writes a binary glTF 2.0 file: a 12-byte header (magic "glTF", version 2, total length)
	/// followed by chunks, each an 8-byte chunk header (length, type) and its data padded to a
	/// multiple of 4 bytes, the JSON chunk with spaces and the BIN chunk with zeros. A chunk's data
	/// is collected until EndChunk, so that RemoveLastComma can take back the last comma.
	/// All numbers are written little-endian.
	/// </summary>
	internal class GltfBinaryWriter : IDisposable
	{
		const uint Magic = 0x46546C67; // "glTF"
		const uint Version = 2;

		public enum ChunkType : uint
		{
			JSON = 0x4E4F534A,
			BIN = 0x004E4942
		}

		private readonly FileStream stream;
		private readonly BinaryWriter writer;
		private MemoryStream chunk;
		private ChunkType chunkType;

		public GltfBinaryWriter(string fileName)
		{
			stream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
			writer = new BinaryWriter(stream);

			// Header; the total length is filled in by EndFile
			writer.Write(Magic);
			writer.Write(Version);
			writer.Write(0u);
		}

		public void StartChunk(ChunkType type)
		{
			chunkType = type;
			chunk = new MemoryStream();
		}

		public GltfBinaryWriter WriteToChunk(string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			chunk.Write(bytes, 0, bytes.Length);
			return this;
		}

		public GltfBinaryWriter WriteToChunk(byte[] data)
		{
			chunk.Write(data, 0, data.Length);
			return this;
		}

		/// <summary>
		/// Removes the last comma of the chunk when only white space follows it; anything else
		/// (an opening brace or bracket) stays.
		/// </summary>
		public void RemoveLastComma()
		{
			long position = chunk.Length - 1;
			byte[] buffer = chunk.GetBuffer();
			while (position >= 0 && (buffer[position] == ' ' || buffer[position] == '\n' || buffer[position] == '\r' || buffer[position] == '\t'))
				position--;

			if (position >= 0 && buffer[position] == ',')
			{
				chunk.SetLength(position);
				chunk.Position = position;
			}
		}

		public void EndChunk()
		{
			int length = (int)chunk.Length;
			int alignedLength = Helper.Get4ByteAlignedSize(length);
			byte pad = chunkType == ChunkType.JSON ? (byte)' ' : (byte)0;

			writer.Write((uint)alignedLength);
			writer.Write((uint)chunkType);
			writer.Write(chunk.GetBuffer(), 0, length);
			for (int i = length; i < alignedLength; i++)
				writer.Write(pad);

			chunk = null;
		}

		public void EndFile()
		{
			writer.Flush();
			uint totalLength = (uint)stream.Length;
			stream.Seek(8, SeekOrigin.Begin);
			writer.Write(totalLength);
			writer.Flush();
			stream.Seek(0, SeekOrigin.End);
		}

		public void Dispose()
		{
			writer.Dispose();
		}
	}
}
