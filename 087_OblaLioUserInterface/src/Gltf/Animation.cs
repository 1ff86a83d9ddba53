namespace Gltf
{
	/// <summary>
	/// An animation; it has neither channels nor samplers yet.
	/// </summary>
	internal class Animation : IJsonSerializable
	{
		public int Index { get; }

		public Animation(int index)
		{
			Index = index;
		}

		public GltfBinaryWriter Serialize(GltfBinaryWriter writer)
		{
			return writer.WriteToChunk(@"{""channels"":[],""samplers"":[]}");
		}
	}
}
