using System.Runtime.InteropServices;

/// <summary>
/// The native surface behind DxWrapper.Surface.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CNativeSurface
{
	long alignment;
}
