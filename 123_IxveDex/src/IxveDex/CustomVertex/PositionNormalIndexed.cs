using System.Runtime.InteropServices;
using DxWrapper.Direct3D;

namespace DxWrapper
{
	public static partial class CustomVertex
{
	/// <summary>
	/// A position, a normal and an index the shader reads as a float, 28 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionNormalIndexed
	{
		public float X;
		public float Y;
		public float Z;
		public float Nx;
		public float Ny;
		public float Nz;
		public float Index;

		public PositionNormalIndexed(double x, double y, double z, double nx, double ny, double nz, float index)
		{
			X = (float)x;
			Y = (float)y;
			Z = (float)z;
			Nx = (float)nx;
			Ny = (float)ny;
			Nz = (float)nz;
			Index = index;
		}

		/// <summary>The index travels as a one-float texture coordinate.</summary>
		public static VertexFormats Format = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Texture1 | VertexFormats.TextureCoordinateSize1;

		public unsafe static int StrideSize = sizeof(PositionNormalIndexed);
	}
}
}
