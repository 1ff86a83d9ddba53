using System.Drawing;
using System.Runtime.InteropServices;

namespace DxWrapper
{
	/// <summary>
	/// Two floats as the shaders and vertex formats take them: texture scales, quad sizes, screen
	/// points.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Vector2
	{
		public float X;
		public float Y;

		public Vector2(float x, float y)
		{
			X = x;
			Y = y;
		}

		/// <summary>
		/// Narrows both values to float.
		/// </summary>
		public Vector2(double x, double y)
		{
			X = (float)x;
			Y = (float)y;
		}

		/// <summary>
		/// A screen point, in pixels.
		/// </summary>
		public Vector2(Point point)
		{
			X = point.X;
			Y = point.Y;
		}
	}
}
