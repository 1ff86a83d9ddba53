using System.Runtime.InteropServices;

namespace DxWrapper
{
	public static partial class CustomVertex
{
	/// <summary>
	/// A position, a normal and a three-part texture coordinate, 36 bytes: the vertex of the mesh displays, whose
	/// texture coordinates carry the mesh's UV (ConnectedMesh.UpdateUV) and a third value.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionNormalTextured3
	{
		public float X;
		public float Y;
		public float Z;
		public float Nx;
		public float Ny;
		public float Nz;
		public float Tu;
		public float Tv;
		public float Tw;

		public unsafe static int StrideSize = sizeof(PositionNormalTextured3);
	}
}
}
