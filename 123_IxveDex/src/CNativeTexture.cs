using System.Runtime.InteropServices;

/// <summary>
/// The native texture behind DxWrapper.Texture: its width and height in pixels.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CNativeTexture
{
	internal int m_width;
	internal int m_height;
}
