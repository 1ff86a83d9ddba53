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

		/// <summary>
		/// The viewport at 0, 0 of the size, depth 0 to 1.
		/// </summary>
		public Viewport(System.Drawing.Size size)
			: this(size.Width, size.Height)
		{
		}

		/// <summary>
		/// The viewport at x, y of the size, depth minZ to maxZ.
		/// </summary>
		public Viewport(int x, int y, int width, int height, float minZ, float maxZ)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
			MinZ = minZ;
			MaxZ = maxZ;
		}

		public Viewport(int width, int height)
		{
			X = 0;
			Y = 0;
			Width = width;
			Height = height;
			MinZ = 0f;
			MaxZ = 1f;
		}
	}
}
