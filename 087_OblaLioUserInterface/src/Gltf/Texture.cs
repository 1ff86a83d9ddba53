namespace Gltf
{
	/// <summary>
	/// A texture: an image read with a sampler.
	/// </summary>
	internal class Texture : IJsonSerializable
	{
		public int Index { get; }
		public TextureSampler Sampler { get; set; }
		public Image Source { get; set; }

		public Texture(int index, TextureSampler sampler, Image source)
		{
			Index = index;
			Sampler = sampler;
			Source = source;
		}

		public GltfBinaryWriter Serialize(GltfBinaryWriter writer)
		{
			writer.WriteToChunk("{");
			if (Sampler != null)
				Helper.WriteProperty(writer, "sampler", Sampler.Index);
			if (Source != null)
				Helper.WriteProperty(writer, "source", Source.Index);
			writer.RemoveLastComma();
			return writer.WriteToChunk("}");
		}
	}
}
