namespace DxWrapper
{
	/// <summary>
	/// Which triangles the device culls; the values are Direct3D's.
	/// </summary>
	public enum Cull
	{
		None = 1,
		Clockwise = 2,
		CounterClockwise = 3
	}
}
