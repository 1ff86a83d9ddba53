namespace Gltf
{
	/// <summary>
	/// The file's asset description: the glTF version it follows.
	/// </summary>
	internal class Asset
	{
		public string Version { get; set; } = "2.0";

		public GltfBinaryWriter Serialize(GltfBinaryWriter writer)
		{
			writer.WriteToChunk("{");
			Helper.WriteProperty(writer, "version", Version);
			writer.RemoveLastComma();
			return writer.WriteToChunk("}");
		}
	}
}
