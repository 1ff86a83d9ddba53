using System.Runtime.InteropServices;
using OblaLio.Geometry;

namespace DxWrapper
{
	public static partial class CustomVertex
{
	/// <summary>
	/// A position, an ARGB colour and an index the shader reads as a float, 20 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionColoredIndexed
	{
		public float X;
		public float Y;
		public float Z;
		public int Color;
		public float Index;

		public PositionColoredIndexed(double x, double y, double z, int color, float index)
		{
			X = (float)x;
			Y = (float)y;
			Z = (float)z;
			Color = color;
			Index = index;
		}

		public PositionColoredIndexed(Point3D point, int color, float index)
			: this(point.X, point.Y, point.Z, color, index)
		{
		}

		public unsafe static int StrideSize = sizeof(PositionColoredIndexed);
	}
}
}
