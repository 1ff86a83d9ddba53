using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the program's own native code: a triangle edge of the program's own mesh code, 32 bytes (TriangleEdgeAt steps 32 bytes).
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct TriangleEdge
{
	private long data;
}
