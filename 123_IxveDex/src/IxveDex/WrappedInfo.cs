namespace DxWrapper
{
	/// <summary>
	/// How the wrapped image shader places an image on a face in the face's UV space: the period of the tiling, the
	/// 2x2 rotation (cos, sin, -sin, cos), the origin, offset and scale of the image, the size of the face's UV box
	/// and the image's alpha.
	/// </summary>
	public struct WrappedInfo
	{
		public Vector2 ImagePeriod;
		public Vector4 ImageRotate;
		public Vector2 ImageOrigin;
		public Vector2 ImageOffset;
		public Vector2 ImageScale;
		public Vector2 FaceSize;
		public float Alpha;
	}
}
