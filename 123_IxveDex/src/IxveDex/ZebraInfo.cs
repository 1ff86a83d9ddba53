using OblaLio.Geometry;

namespace DxWrapper
{
	/// <summary>
	/// Where the zebra shader places its stripes: the screen axes X, Y, Z and the eye point Eye, in the space the
	/// faces are drawn in.
	/// </summary>
	public struct ZebraInfo
	{
		public Vector4 X;
		public Vector4 Y;
		public Vector4 Z;
		public Vector4 Eye;

		public ZebraInfo(Direction x, Direction y, Direction z, Point3D eye)
		{
			X = new Vector4(x.X, x.Y, x.Z, 0.0);
			Y = new Vector4(y.X, y.Y, y.Z, 0.0);
			Z = new Vector4(z.X, z.Y, z.Z, 0.0);
			Eye = new Vector4(eye.X, eye.Y, eye.Z, 1.0);
		}
	}
}
