namespace Gltf
{
	/// <summary>
	/// A camera with a perspective or an orthographic projection. The name is written as given:
	/// callers pass it with its double quotes already around it.
	/// </summary>
	internal class Camera : IJsonSerializable
	{
		public int Index { get; }
		public Perspective Perspective { get; set; }
		public Orthographic Orthographic { get; set; }
		public string Name { get; set; }

		public Camera(int index)
		{
			Index = index;
		}

		public Camera(int index, Perspective perspective, string name)
		{
			Index = index;
			Perspective = perspective;
			Name = name;
		}

		public Camera(int index, Orthographic orthographic, string name)
		{
			Index = index;
			Orthographic = orthographic;
			Name = name;
		}

		public GltfBinaryWriter Serialize(GltfBinaryWriter writer)
		{
			writer.WriteToChunk("{");
			if (Perspective != null)
			{
				Helper.WriteProperty(writer, "type", "perspective");
				writer.WriteToChunk(@"""perspective"":");
				Perspective.Serialize(writer).WriteToChunk(",");
			}
			else if (Orthographic != null)
			{
				Helper.WriteProperty(writer, "type", "orthographic");
				writer.WriteToChunk(@"""orthographic"":");
				Orthographic.Serialize(writer).WriteToChunk(",");
			}
			if (Name != null)
				writer.WriteToChunk(@"""name"":" + Name + ",");
			writer.RemoveLastComma();
			return writer.WriteToChunk("}");
		}
	}
}
