namespace DxWrapper
{
	/// <summary>
	/// The lattice infill shaders' cell: model coordinates are scaled by Size (one cell side to one period) and moved
	/// by Shift; Width is the wall thickness in the same scale.
	/// </summary>
	public struct GyroidInfo
	{
		public Vector3 Shift;
		public float Size;
		public float Width;
	}
}
