using System.Runtime.InteropServices;

namespace DxWrapper
{
	public static partial class CustomVertex
{
	/// <summary>
	/// A position and four texture coordinates, 44 bytes (the device's PositionTextured4 declaration: the pairs at
	/// 12, 20, 28 and 36).
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionTextured4
	{
		public float X;
		public float Y;
		public float Z;
		public float Tu0;
		public float Tv0;
		public float Tu1;
		public float Tv1;
		public float Tu2;
		public float Tv2;
		public float Tu3;
		public float Tv3;

		public PositionTextured4(double x, double y, double z, double u0, double v0, double u1, double v1, double u2, double v2, double u3, double v3)
		{
			X = (float)x;
			Y = (float)y;
			Z = (float)z;
			Tu0 = (float)u0;
			Tv0 = (float)v0;
			Tu1 = (float)u1;
			Tv1 = (float)v1;
			Tu2 = (float)u2;
			Tv2 = (float)v2;
			Tu3 = (float)u3;
			Tv3 = (float)v3;
		}

		public unsafe static int StrideSize = sizeof(PositionTextured4);
	}
}
}
