using System.Runtime.InteropServices;

/// <summary>
/// The native cube texture behind DxWrapper.CubeTexture.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CNativeCubeTexture
{
	long alignment;
}
