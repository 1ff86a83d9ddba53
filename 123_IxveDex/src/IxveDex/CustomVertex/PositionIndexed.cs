using System.Runtime.InteropServices;
using OblaLio.Geometry;

namespace DxWrapper
{
	public static partial class CustomVertex
{
	/// <summary>
	/// A position and an index the shader reads as a float, 16 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionIndexed
	{
		public float X;
		public float Y;
		public float Z;
		public float Index;

		public PositionIndexed(double x, double y, double z, float index)
		{
			X = (float)x;
			Y = (float)y;
			Z = (float)z;
			Index = index;
		}

		public PositionIndexed(Point3D point, float index)
			: this(point.X, point.Y, point.Z, index)
		{
		}

		public unsafe static int StrideSize = sizeof(PositionIndexed);
	}
}
}
