using System.Runtime.InteropServices;
using OblaLio.Geometry;
using DxWrapper.Direct3D;

namespace DxWrapper
{
	public static partial class CustomVertex
{
	/// <summary>
	/// A position and a normal, 24 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionNormal
	{
		public float X;
		public float Y;
		public float Z;
		public float Nx;
		public float Ny;
		public float Nz;

		public PositionNormal(double x, double y, double z, double nx, double ny, double nz)
		{
			X = (float)x;
			Y = (float)y;
			Z = (float)z;
			Nx = (float)nx;
			Ny = (float)ny;
			Nz = (float)nz;
		}

		public PositionNormal(Point3D point, Direction normal)
			: this(point.X, point.Y, point.Z, normal.X, normal.Y, normal.Z)
		{
		}

		public PositionNormal(Point3D point, Vector normal)
			: this(point.X, point.Y, point.Z, normal.X, normal.Y, normal.Z)
		{
		}

		/// <summary>A face tessellation's vertex: its position and normal.</summary>
		public PositionNormal(OblaLio.Modeler.FacetVertex vertex)
			: this(vertex.Position, vertex.Normal)
		{
		}

		public static VertexFormats Format = VertexFormats.Position | VertexFormats.Normal;

		public unsafe static int StrideSize = sizeof(PositionNormal);
	}
}
}
