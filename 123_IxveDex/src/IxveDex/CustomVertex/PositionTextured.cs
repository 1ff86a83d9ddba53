using System.Runtime.InteropServices;
using OblaLio.Geometry;

namespace DxWrapper
{
	public static partial class CustomVertex
{
	/// <summary>
	/// A position and one texture coordinate, 20 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionTextured
	{
		public float X;
		public float Y;
		public float Z;
		public float Tu;
		public float Tv;

		public PositionTextured(double x, double y, double z, double u, double v)
		{
			X = (float)x;
			Y = (float)y;
			Z = (float)z;
			Tu = (float)u;
			Tv = (float)v;
		}

		public PositionTextured(Point3D point, double u, double v)
			: this(point.X, point.Y, point.Z, u, v)
		{
		}

		public unsafe static int StrideSize = sizeof(PositionTextured);
	}
}
}
