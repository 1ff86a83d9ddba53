using System.Runtime.InteropServices;

namespace DxWrapper
{
	public static partial class CustomVertex
{
	/// <summary>
	/// A screen position already transformed (x, y in pixels, z, reciprocal w), an ARGB colour and one texture coordinate, 28 bytes; the device's dynamic buffers are sized in these.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TransformedColoredTextured
	{
		public float X;
		public float Y;
		public float Z;
		public float Rhw;
		public int Color;
		public float Tu;
		public float Tv;

		public TransformedColoredTextured(double x, double y, double z, double rhw, int color, double u, double v)
		{
			X = (float)x;
			Y = (float)y;
			Z = (float)z;
			Rhw = (float)rhw;
			Color = color;
			Tu = (float)u;
			Tv = (float)v;
		}

		public unsafe static int StrideSize = sizeof(TransformedColoredTextured);
	}
}
}
