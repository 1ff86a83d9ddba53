namespace DxWrapper
{
	/// <summary>
	/// A run of entries in one block of a buffer list: block and start are narrowed to ushort, the entry count keeps
	/// its full int range.
	/// </summary>
	public struct RenderingRun
	{
		public static readonly RenderingRun Empty = new RenderingRun();

		public ushort blockIndex;
		public ushort startIndex;
		public int entryCount;

		public RenderingRun(int block, int start, int count)
		{
			blockIndex = (ushort)block;
			startIndex = (ushort)start;
			entryCount = count;
		}
	}
}
