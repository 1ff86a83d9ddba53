using System.Collections.Generic;
using System.Linq;

namespace Gltf
{
	/// <summary>
	/// A scene: the root nodes it shows.
	/// </summary>
	internal class Scene : IJsonSerializable
	{
		public int Index { get; }
		public List<Node> Nodes { get; } = new List<Node>();

		public Scene(int index)
		{
			Index = index;
		}

		public GltfBinaryWriter Serialize(GltfBinaryWriter writer)
		{
			writer.WriteToChunk("{");
			if (Nodes.Count > 0)
				Helper.WriteProperty(writer, "nodes", Nodes.Select(n => n.Index));
			writer.RemoveLastComma();
			return writer.WriteToChunk("}");
		}
	}
}
