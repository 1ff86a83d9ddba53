using System.Runtime.InteropServices;

/// <summary>
/// A compiled Phong-shaded body shader of the native device, a CNativeShader of 32 bytes; it is used only by pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct CNativeBodyPhongShader
{
	long alignment;
}
