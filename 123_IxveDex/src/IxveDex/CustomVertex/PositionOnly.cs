using System.Runtime.InteropServices;
using OblaLio.Geometry;

namespace DxWrapper
{
	public static partial class CustomVertex
{
	/// <summary>
	/// A position alone, 12 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionOnly
	{
		public float X;
		public float Y;
		public float Z;

		public PositionOnly(double x, double y, double z)
		{
			X = (float)x;
			Y = (float)y;
			Z = (float)z;
		}

		public PositionOnly(Point3D point)
			: this(point.X, point.Y, point.Z)
		{
		}

		public unsafe static int StrideSize = sizeof(PositionOnly);
	}
}
}
