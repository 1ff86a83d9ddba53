namespace DxWrapper
{
	/// <summary>
	/// How the textured shaders map a texture: Scale and Offset of the texture coordinates, the 2x2 rotation
	/// (cos, sin, -sin, cos) and the texture's alpha in Alpha.X. Default maps the texture unchanged and opaque.
	/// </summary>
	public struct TexturedInfo
	{
		public Vector2 Scale;
		public Vector2 Offset;
		public Vector4 Rotate;
		public Vector4 Alpha;

		public static TexturedInfo Default = new TexturedInfo(new Vector2(1f, 1f), new Vector2(0f, 0f), new Vector4(1f, 0f, 0f, 1f), 1f);

		public TexturedInfo(Vector2 scale, Vector2 offset, Vector4 rotate, float alpha)
		{
			Scale = scale;
			Offset = offset;
			Rotate = rotate;
			Alpha = new Vector4(alpha, 0f, 0f, 0f);
		}
	}
}
