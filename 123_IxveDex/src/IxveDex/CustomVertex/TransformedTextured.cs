using System.Runtime.InteropServices;

namespace DxWrapper
{
	public static partial class CustomVertex
{
	/// <summary>
	/// A screen position already transformed (x, y in pixels, z, reciprocal w) and one texture coordinate, 24 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TransformedTextured
	{
		public float X;
		public float Y;
		public float Z;
		public float Rhw;
		public float Tu;
		public float Tv;

		public TransformedTextured(double x, double y, double z, double rhw, double u, double v)
		{
			X = (float)x;
			Y = (float)y;
			Z = (float)z;
			Rhw = (float)rhw;
			Tu = (float)u;
			Tv = (float)v;
		}

		public unsafe static int StrideSize = sizeof(TransformedTextured);
	}
}
}
