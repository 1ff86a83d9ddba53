using System.Runtime.InteropServices;

namespace DxWrapper
{
	public static partial class CustomVertex
{
	/// <summary>
	/// A position, a normal and one texture coordinate, 32 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionNormalTextured
	{
		public float X;
		public float Y;
		public float Z;
		public float Nx;
		public float Ny;
		public float Nz;
		public float Tu;
		public float Tv;

		public PositionNormalTextured(double x, double y, double z, double nx, double ny, double nz, double u, double v)
		{
			X = (float)x;
			Y = (float)y;
			Z = (float)z;
			Nx = (float)nx;
			Ny = (float)ny;
			Nz = (float)nz;
			Tu = (float)u;
			Tv = (float)v;
		}

		public unsafe static int StrideSize = sizeof(PositionNormalTextured);
	}
}
}
