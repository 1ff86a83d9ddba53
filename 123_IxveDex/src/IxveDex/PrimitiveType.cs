namespace DxWrapper
{
	/// <summary>
	/// How a run of vertices is read into primitives; the values are Direct3D's.
	/// </summary>
	public enum PrimitiveType
	{
		PointList = 1,
		LineList = 2,
		LineStrip = 3,
		TriangleList = 4,
		TriangleStrip = 5,
		TriangeStrip = TriangleStrip,
		POINTLIST = PointList,
		TRIANGLESTRIP = TriangleStrip
	}
}
