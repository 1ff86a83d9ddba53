namespace Gltf
{
	/// <summary>
	/// How a buffer view's bytes are read: component type, count and element type, with the
	/// bounds that position accessors must give.
	/// </summary>
	internal class Accessor : IJsonSerializable
	{
		/// <summary>
		/// The glTF component type codes.
		/// </summary>
		public enum ComponentDataType
		{
			BYTE = 5120,
			UNSIGNED_BYTE = 5121,
			SHORT = 5122,
			UNSIGNED_SHORT = 5123,
			UNSIGNED_INT = 5125,
			FLOAT = 5126
		}

		/// <summary>
		/// The element types; each is written by its name.
		/// </summary>
		public enum ValueType
		{
			SCALAR,
			VEC2,
			VEC3,
			VEC4,
			MAT2,
			MAT3,
			MAT4
		}

		public int Index { get; }
		public BufferView BufferView { get; set; }
		public int ByteOffset { get; set; }
		public ComponentDataType ComponentType { get; set; }
		public int Count { get; set; }
		public ValueType Type { get; set; }
		public bool? Normalized { get; set; }
		public double[] Max { get; set; }
		public double[] Min { get; set; }

		public Accessor(int index, BufferView bufferView, int byteOffset, ComponentDataType componentType, int count, ValueType valueType, bool? normalized, double[] max, double[] min)
		{
			Index = index;
			BufferView = bufferView;
			ByteOffset = byteOffset;
			ComponentType = componentType;
			Count = count;
			Type = valueType;
			Normalized = normalized;
			Max = max;
			Min = min;
		}

		public GltfBinaryWriter Serialize(GltfBinaryWriter writer)
		{
			writer.WriteToChunk("{");
			if (BufferView != null)
				Helper.WriteProperty(writer, "bufferView", BufferView.Index);
			Helper.WriteProperty(writer, "byteOffset", ByteOffset);
			Helper.WriteProperty(writer, "componentType", (int)ComponentType);
			if (Normalized.HasValue)
				Helper.WriteProperty(writer, "normalized", Normalized.Value);
			Helper.WriteProperty(writer, "count", Count);
			Helper.WriteProperty(writer, "type", Type.ToString());
			if (Max != null)
				Helper.WriteProperty(writer, "max", Max);
			if (Min != null)
				Helper.WriteProperty(writer, "min", Min);
			writer.RemoveLastComma();
			return writer.WriteToChunk("}");
		}
	}
}
