namespace DxWrapper
{
	/// <summary>
	/// How triangles are filled; the values are Direct3D's.
	/// </summary>
	public enum FillMode
	{
		Point = 1,
		Wireframe = 2,
		Solid = 3,
		/// <summary>
		/// Filled, shaded smoothly across each triangle: Direct3D's solid fill (the shading mode sets the smoothness).
		/// </summary>
		FilledSmooth = Solid
	}
}
