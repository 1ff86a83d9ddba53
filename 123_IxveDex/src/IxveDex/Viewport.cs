namespace DxWrapper
{
	/// <summary>
	/// The device's viewport in pixels, with its depth range.
	/// </summary>
	public struct Viewport
	{
		public int X;
		public int Y;
		public int Width;
		public int Height;
		public float MinZ;
		public float MaxZ;
	}
}
