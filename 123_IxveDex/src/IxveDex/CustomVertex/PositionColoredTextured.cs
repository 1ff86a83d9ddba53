using System.Runtime.InteropServices;

namespace DxWrapper
{
	public static partial class CustomVertex
{
	/// <summary>
	/// A position, an ARGB colour and one texture coordinate, 24 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionColoredTextured
	{
		public float X;
		public float Y;
		public float Z;
		public int Color;
		public float Tu;
		public float Tv;

		public PositionColoredTextured(double x, double y, double z, int color, double u, double v)
		{
			X = (float)x;
			Y = (float)y;
			Z = (float)z;
			Color = color;
			Tu = (float)u;
			Tv = (float)v;
		}

		public unsafe static int StrideSize = sizeof(PositionColoredTextured);
	}
}
}
