namespace DxWrapper
{
	/// <summary>
	/// Pixel formats of surfaces and textures; the values are Direct3D 9's. The FMT_ spellings are the same formats.
	/// </summary>
	public enum Format
	{
		A8R8G8B8 = 21,
		R16F = 111,
		D24X8 = 77,
		R32F = 114,
		A32B32G32R32F = 116,
		FMT_A8R8G8B8 = A8R8G8B8,
		FMT_R16F = R16F
	}
}
