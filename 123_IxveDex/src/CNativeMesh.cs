using System.Runtime.InteropServices;

/// <summary>
/// The native mesh behind DxWrapper.Mesh, 80 bytes (freed with that size).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 80)]
internal struct CNativeMesh
{
	long alignment;
}
