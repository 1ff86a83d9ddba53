using System.IO;

namespace Gltf
{
	/// <summary>
	/// Binary data of the file. Each kind builds its bytes (little-endian) when it is created, so
	/// that its length is known to the buffer views at once. Root merges all buffers into the one
	/// buffer of the file: ByteOffset is then this buffer's start within it.
	/// </summary>
	internal abstract class Buffer
	{
		public int Index { get; }
		public int ByteOffset { get; set; }
		public int ByteLength => data.Length;

		protected byte[] data;

		protected Buffer(int index)
		{
			Index = index;
		}

		/// <summary>
		/// Writes the data, padded with zeros to a multiple of 4 bytes as MergeBuffers counts it.
		/// </summary>
		public void WriteBinary(GltfBinaryWriter writer)
		{
			writer.WriteToChunk(data);
			int padding = Helper.Get4ByteAlignedSize(data.Length) - data.Length;
			if (padding > 0)
				writer.WriteToChunk(new byte[padding]);
		}

		/// <summary>
		/// Collects the bytes written by fill, in little-endian order.
		/// </summary>
		protected static byte[] Build(System.Action<BinaryWriter> fill)
		{
			using (var stream = new MemoryStream())
			{
				using (var binaryWriter = new BinaryWriter(stream))
				{
					fill(binaryWriter);
					binaryWriter.Flush();
				}
				return stream.ToArray();
			}
		}
	}
}
