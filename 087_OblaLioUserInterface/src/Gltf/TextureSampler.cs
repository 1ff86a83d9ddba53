namespace Gltf
{
	/// <summary>
	/// Filtering and wrapping of a texture, by the glTF codes; unset values are not written.
	/// </summary>
	internal class TextureSampler : IJsonSerializable
	{
		public enum MagnificationFilter
		{
			NEAREST = 9728,
			LINEAR = 9729
		}

		public enum MinificationFilter
		{
			NEAREST = 9728,
			LINEAR = 9729,
			NEAREST_MIPMAP_NEAREST = 9984,
			LINEAR_MIPMAP_NEAREST = 9985,
			NEAREST_MIPMAP_LINEAR = 9986,
			LINEAR_MIPMAP_LINEAR = 9987
		}

		public enum WrapMode
		{
			ClampToEdge = 33071,
			MirroredRepeat = 33648,
			Repeat = 10497
		}

		public int Index { get; }
		public MagnificationFilter? MagFilter { get; set; }
		public MinificationFilter? MinFilter { get; set; }
		public WrapMode? WrapS { get; set; }
		public WrapMode? WrapT { get; set; }

		public TextureSampler(int index, MagnificationFilter? magFilter, MinificationFilter? minFilter, WrapMode? wrapS, WrapMode? wrapT)
		{
			Index = index;
			MagFilter = magFilter;
			MinFilter = minFilter;
			WrapS = wrapS;
			WrapT = wrapT;
		}

		public GltfBinaryWriter Serialize(GltfBinaryWriter writer)
		{
			writer.WriteToChunk("{");
			if (MagFilter.HasValue)
				Helper.WriteProperty(writer, "magFilter", (int)MagFilter.Value);
			if (MinFilter.HasValue)
				Helper.WriteProperty(writer, "minFilter", (int)MinFilter.Value);
			if (WrapS.HasValue)
				Helper.WriteProperty(writer, "wrapS", (int)WrapS.Value);
			if (WrapT.HasValue)
				Helper.WriteProperty(writer, "wrapT", (int)WrapT.Value);
			writer.RemoveLastComma();
			return writer.WriteToChunk("}");
		}
	}
}
