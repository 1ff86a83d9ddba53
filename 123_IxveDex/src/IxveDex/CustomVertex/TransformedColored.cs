using System.Runtime.InteropServices;

namespace DxWrapper
{
	public static partial class CustomVertex
{
	/// <summary>
	/// A screen position already transformed (x, y in pixels, z, reciprocal w) and an ARGB colour, 20 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TransformedColored
	{
		public float X;
		public float Y;
		public float Z;
		public float Rhw;
		public int Color;

		public TransformedColored(double x, double y, double z, double rhw, int color)
		{
			X = (float)x;
			Y = (float)y;
			Z = (float)z;
			Rhw = (float)rhw;
			Color = color;
		}

		public TransformedColored(double x, double y, double z, double rhw, System.Drawing.Color color)
			: this(x, y, z, rhw, color.ToArgb())
		{
		}

		public unsafe static int StrideSize = sizeof(TransformedColored);
	}
}
}
