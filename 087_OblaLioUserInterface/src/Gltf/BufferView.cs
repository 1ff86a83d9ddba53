namespace Gltf
{
	/// <summary>
	/// A slice of a buffer. After Root merges the buffers, Buffer is the file's one buffer and
	/// ByteOffset counts from its start.
	/// </summary>
	internal class BufferView : IJsonSerializable
	{
		public int Index { get; }
		public Buffer Buffer { get; set; }
		public int ByteOffset { get; set; }
		public int ByteLength { get; set; }
		public int? ByteStride { get; set; }
		public int? Target { get; set; }

		public BufferView(int index, Buffer buffer, int byteOffset, int byteLength, int? byteStride, int? target)
		{
			Index = index;
			Buffer = buffer;
			ByteOffset = byteOffset;
			ByteLength = byteLength;
			ByteStride = byteStride;
			Target = target;
		}

		public GltfBinaryWriter Serialize(GltfBinaryWriter writer)
		{
			writer.WriteToChunk("{");
			Helper.WriteProperty(writer, "buffer", Buffer.Index);
			Helper.WriteProperty(writer, "byteOffset", ByteOffset);
			Helper.WriteProperty(writer, "byteLength", ByteLength);
			if (ByteStride.HasValue)
				Helper.WriteProperty(writer, "byteStride", ByteStride.Value);
			if (Target.HasValue)
				Helper.WriteProperty(writer, "target", Target.Value);
			writer.RemoveLastComma();
			return writer.WriteToChunk("}");
		}
	}
}
