using System.Runtime.InteropServices;
using OblaLio.Geometry;

namespace DxWrapper
{
	public static partial class CustomVertex
{
	/// <summary>
	/// A position and an ARGB colour, 16 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionColored
	{
		public static readonly PositionColored Empty = new PositionColored();

		public float X;
		public float Y;
		public float Z;
		public int Color;

		public PositionColored(double x, double y, double z, int color)
		{
			X = (float)x;
			Y = (float)y;
			Z = (float)z;
			Color = color;
		}

		public PositionColored(double x, double y, double z, System.Drawing.Color color)
			: this(x, y, z, color.ToArgb())
		{
		}

		public PositionColored(Vector3 position, int color)
			: this(position.X, position.Y, position.Z, color)
		{
		}

		public PositionColored(Point3D point, int color)
			: this(point.X, point.Y, point.Z, color)
		{
		}

		public unsafe static int StrideSize = sizeof(PositionColored);
	}
}
}
