namespace Gltf
{
	/// <summary>
	/// A material's reference to a texture.
	/// </summary>
	internal class TextureInfo
	{
		public Texture Texture { get; set; }

		public TextureInfo(Texture texture)
		{
			Texture = texture;
		}

		public GltfBinaryWriter Serialize(GltfBinaryWriter writer)
		{
			writer.WriteToChunk("{");
			Helper.WriteProperty(writer, "index", Texture.Index);
			writer.RemoveLastComma();
			return writer.WriteToChunk("}");
		}
	}
}
