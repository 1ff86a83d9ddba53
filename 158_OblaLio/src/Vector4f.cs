using System.Runtime.InteropServices;

namespace OblaLio
{
	/// <summary>
	/// Four floats, 16 bytes, as debug points are written to a vertex buffer: the position and, in W,
	/// the point's size; values are narrowed from double.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Vector4f
	{
		public float X;
		public float Y;
		public float Z;
		public float W;

		public Vector4f(float x, float y, float z, float w)
		{
			X = x;
			Y = y;
			Z = z;
			W = w;
		}

		public Vector4f(double x, double y, double z, double w)
			: this((float)x, (float)y, (float)z, (float)w)
		{
		}
	}
}
