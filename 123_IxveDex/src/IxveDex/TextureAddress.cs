namespace DxWrapper
{
	/// <summary>
	/// How a texture coordinate outside 0..1 is read: Wrap repeats the texture (Direct3D's 1); BorderOne reads the
	/// border colour, one (Direct3D's border mode, 4).
	/// </summary>
	public enum TextureAddress
	{
		Wrap = 1,
		BorderOne = 4
	}
}
