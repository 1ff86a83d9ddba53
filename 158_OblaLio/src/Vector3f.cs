using System.Runtime.InteropServices;

namespace OblaLio
{
	/// <summary>
	/// Three floats, 12 bytes, as vertex positions and normals are handed to the display (debug facets,
	/// sub-division control cages); values are narrowed from double.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Vector3f
	{
		public float X;
		public float Y;
		public float Z;

		public Vector3f(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public Vector3f(double x, double y, double z)
			: this((float)x, (float)y, (float)z)
		{
		}
	}
}
