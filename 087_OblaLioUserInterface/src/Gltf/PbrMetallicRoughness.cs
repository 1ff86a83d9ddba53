namespace Gltf
{
	/// <summary>
	/// The metallic-roughness values of a material: base colour (RGBA, 0 to 1), optional base
	/// colour texture, metallic and roughness factors.
	/// </summary>
	internal class PbrMetallicRoughness
	{
		public double[] BaseColorFactor { get; set; }
		public TextureInfo BaseColorTexture { get; set; }
		public double MetallicFactor { get; set; } = 1.0;
		public double RoughnessFactor { get; set; } = 1.0;

		public GltfBinaryWriter Serialize(GltfBinaryWriter writer)
		{
			writer.WriteToChunk("{");
			if (BaseColorFactor != null)
				Helper.WriteProperty(writer, "baseColorFactor", BaseColorFactor);
			if (BaseColorTexture != null)
			{
				writer.WriteToChunk(@"""baseColorTexture"":");
				BaseColorTexture.Serialize(writer).WriteToChunk(",");
			}
			Helper.WriteProperty(writer, "metallicFactor", MetallicFactor);
			Helper.WriteProperty(writer, "roughnessFactor", RoughnessFactor);
			writer.RemoveLastComma();
			return writer.WriteToChunk("}");
		}
	}
}
