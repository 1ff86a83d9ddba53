using System.Collections.Generic;

namespace Gltf
{
	/// <summary>
	/// A mesh: its primitives and, when given, its name.
	/// </summary>
	internal class Mesh : IJsonSerializable
	{
		public int Index { get; }
		public List<MeshPrimitive> Primitives { get; set; }
		public string Name { get; set; }

		public Mesh(int index, List<MeshPrimitive> primitives, string name)
		{
			Index = index;
			Primitives = primitives;
			Name = name;
		}

		public GltfBinaryWriter Serialize(GltfBinaryWriter writer)
		{
			writer.WriteToChunk("{");
			writer.WriteToChunk(@"""primitives"":");
			Helper.Serialize(Primitives, writer).WriteToChunk(",");
			if (Name != null)
				Helper.WriteProperty(writer, "name", Name);
			writer.RemoveLastComma();
			return writer.WriteToChunk("}");
		}
	}
}
