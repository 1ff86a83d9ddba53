namespace Gltf
{
	/// <summary>
	/// A material: its metallic-roughness values, sidedness and alpha mode.
	/// </summary>
	internal class Material : IJsonSerializable
	{
		/// <summary>
		/// The glTF alpha modes, written by name.
		/// </summary>
		public enum AlphaRenderingMode
		{
			OPAQUE,
			MASK,
			BLEND
		}

		public int Index { get; }
		public PbrMetallicRoughness PbrMetallicRoughness { get; set; }
		public bool DoubleSided { get; set; }
		public AlphaRenderingMode AlphaMode { get; set; }

		public Material(int index, PbrMetallicRoughness pbrMetallicRoughness, bool doubleSided, AlphaRenderingMode alphaMode)
		{
			Index = index;
			PbrMetallicRoughness = pbrMetallicRoughness;
			DoubleSided = doubleSided;
			AlphaMode = alphaMode;
		}

		public GltfBinaryWriter Serialize(GltfBinaryWriter writer)
		{
			writer.WriteToChunk("{");
			if (PbrMetallicRoughness != null)
			{
				writer.WriteToChunk(@"""pbrMetallicRoughness"":");
				PbrMetallicRoughness.Serialize(writer).WriteToChunk(",");
			}
			Helper.WriteProperty(writer, "alphaMode", AlphaMode.ToString());
			Helper.WriteProperty(writer, "doubleSided", DoubleSided);
			writer.RemoveLastComma();
			return writer.WriteToChunk("}");
		}
	}
}
