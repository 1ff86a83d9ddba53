using System.Runtime.InteropServices;
using OblaLio.Geometry;

namespace DxWrapper
{
	/// <summary>
	/// Three floats, 12 bytes, as vertex positions and normals are stored for the device; the
	/// geometry types are narrowed from double.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Vector3
	{
		public float X;
		public float Y;
		public float Z;

		public Vector3(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public Vector3(double x, double y, double z)
		{
			X = (float)x;
			Y = (float)y;
			Z = (float)z;
		}

		public Vector3(Point3D point)
			: this(point.X, point.Y, point.Z)
		{
		}

		public Vector3(Vector vector)
			: this(vector.X, vector.Y, vector.Z)
		{
		}

		public Vector3(Direction direction)
			: this(direction.X, direction.Y, direction.Z)
		{
		}

		/// <summary>
		/// The position of a face mesh vertex.
		/// </summary>
		public Vector3(OblaLio.Modeler.FaceVertex vertex)
			: this(vertex.P.X, vertex.P.Y, vertex.P.Z)
		{
		}

		/// <summary>
		/// Scales to length 1 in place; a zero vector stays zero.
		/// </summary>
		public void Normalize()
		{
			float length = (float)System.Math.Sqrt(X * X + Y * Y + Z * Z);
			if (length > 0f)
			{
				X /= length;
				Y /= length;
				Z /= length;
			}
		}
	}
}
