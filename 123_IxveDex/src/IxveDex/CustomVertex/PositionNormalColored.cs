using System.Runtime.InteropServices;

namespace DxWrapper
{
	public static partial class CustomVertex
{
	/// <summary>
	/// A position, a normal and an ARGB colour, 28 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionNormalColored
	{
		public float X;
		public float Y;
		public float Z;
		public float Nx;
		public float Ny;
		public float Nz;
		public int Color;

		public PositionNormalColored(double x, double y, double z, double nx, double ny, double nz, int color)
		{
			X = (float)x;
			Y = (float)y;
			Z = (float)z;
			Nx = (float)nx;
			Ny = (float)ny;
			Nz = (float)nz;
			Color = color;
		}

		public unsafe static int StrideSize = sizeof(PositionNormalColored);
	}
}
}
