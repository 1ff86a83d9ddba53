using System.Runtime.InteropServices;

/// <summary>
/// A compiled shader of the native device (the base of the CNative*Shader types), 32 bytes as they are.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct CNativeShader
{
	long alignment;
}
