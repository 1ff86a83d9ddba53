namespace DxWrapper
{
	/// <summary>
	/// A run of primitives in one page of a mesh's buffers: the page, the first index and the primitive count, each
	/// truncated to 16 bits.
	/// </summary>
	public struct MeshRenderingRun
	{
		public ushort bufferIndex;
		public ushort startIndex;
		public ushort primitiveCount;

		public MeshRenderingRun(int bufferindex, int startindex, int primitivecount)
		{
			bufferIndex = (ushort)bufferindex;
			startIndex = (ushort)startindex;
			primitiveCount = (ushort)primitivecount;
		}
	}
}
