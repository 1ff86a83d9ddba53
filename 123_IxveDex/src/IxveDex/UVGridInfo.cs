namespace DxWrapper
{
	/// <summary>
	/// What the UV grid shader draws on a face: ScaleStyle.X and Y scale the grid texture along u and v, and
	/// ScaleStyle.Z picks the style (0 grid lines, 1 checkered).
	/// </summary>
	public struct UVGridInfo
	{
		public Vector4 ScaleStyle;
	}
}
