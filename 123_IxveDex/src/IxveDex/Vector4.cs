using System.Drawing;
using System.Runtime.InteropServices;

namespace DxWrapper
{
	/// <summary>
	/// Four floats as shader constants take them. A colour is stored red, green, blue, alpha in X,
	/// Y, Z, W, each from 0 to 1.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Vector4
	{
		public static readonly Vector4 Empty = new Vector4();

		public float X;
		public float Y;
		public float Z;
		public float W;

		public Vector4(float x, float y, float z, float w)
		{
			X = x;
			Y = y;
			Z = z;
			W = w;
		}

		public Vector4(double x, double y, double z, double w)
		{
			X = (float)x;
			Y = (float)y;
			Z = (float)z;
			W = (float)w;
		}

		public static Vector4 FromColor(Color color)
		{
			return new Vector4(color.R / 255f, color.G / 255f, color.B / 255f, color.A / 255f);
		}
	}
}
