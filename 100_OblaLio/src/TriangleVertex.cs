using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the program's own native code: a triangle vertex of the program's own mesh code (normal and angle data), 40 bytes (the vertex buffers step 40 bytes).
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct TriangleVertex
{
	private long data;
}
