namespace Gltf
{
	/// <summary>
	/// One drawn part of a mesh: its vertex attributes, indices, material and how the indices
	/// are drawn.
	/// </summary>
	internal class MeshPrimitive : IJsonSerializable
	{
		/// <summary>
		/// The glTF primitive modes.
		/// </summary>
		public enum RenderMode
		{
			POINTS = 0,
			LINES = 1,
			LINE_LOOP = 2,
			LINE_STRIP = 3,
			TRIANGLES = 4,
			TRIANGLE_STRIP = 5,
			TRIANGLE_FAN = 6
		}

		public PrimitiveAttributes Attributes { get; set; }
		public Accessor Indices { get; set; }
		public Material Material { get; set; }
		public RenderMode Mode { get; set; } = RenderMode.TRIANGLES;

		public GltfBinaryWriter Serialize(GltfBinaryWriter writer)
		{
			writer.WriteToChunk("{");
			writer.WriteToChunk(@"""attributes"":");
			Attributes.Serialize(writer).WriteToChunk(",");
			if (Indices != null)
				Helper.WriteProperty(writer, "indices", Indices.Index);
			if (Material != null)
				Helper.WriteProperty(writer, "material", Material.Index);
			Helper.WriteProperty(writer, "mode", (int)Mode);
			writer.RemoveLastComma();
			return writer.WriteToChunk("}");
		}
	}
}
