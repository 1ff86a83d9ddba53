namespace Gltf
{
	/// <summary>
	/// The accessors of a primitive's vertex attributes; those left null are not written.
	/// </summary>
	internal class PrimitiveAttributes
	{
		public Accessor Position { get; set; }
		public Accessor Normal { get; set; }
		public Accessor TexCoord0 { get; set; }

		public GltfBinaryWriter Serialize(GltfBinaryWriter writer)
		{
			writer.WriteToChunk("{");
			if (Position != null)
				Helper.WriteProperty(writer, "POSITION", Position.Index);
			if (Normal != null)
				Helper.WriteProperty(writer, "NORMAL", Normal.Index);
			if (TexCoord0 != null)
				Helper.WriteProperty(writer, "TEXCOORD_0", TexCoord0.Index);
			writer.RemoveLastComma();
			return writer.WriteToChunk("}");
		}
	}
}
