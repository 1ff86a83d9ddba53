namespace DxWrapper
{
	/// <summary>
	/// The clip view the clip-view shaders cut the scene with (Device.SetClipViewInfo): a sphere (Center, its radius
	/// in w) or a box of six planes (a, b, c, d each).
	/// </summary>
	public struct ClipViewInfo
	{
		public Vector4 Center;
		public Vector4 Plane0;
		public Vector4 Plane1;
		public Vector4 Plane2;
		public Vector4 Plane3;
		public Vector4 Plane4;
		public Vector4 Plane5;
	}
}
