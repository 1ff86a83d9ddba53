namespace DxWrapper
{
	/// <summary>
	/// How triangles are filled; the values are Direct3D's.
	/// </summary>
	public enum FillMode
	{
		Point = 1,
		Wireframe = 2,
		Solid = 3
	}
}
