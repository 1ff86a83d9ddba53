namespace Gltf
{
	/// <summary>
	/// An item of one of the scene file's arrays: it writes its own JSON object to the JSON chunk
	/// and returns the writer, so that calls can be chained.
	/// </summary>
	internal interface IJsonSerializable
	{
		GltfBinaryWriter Serialize(GltfBinaryWriter writer);
	}
}
