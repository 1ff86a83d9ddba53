using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the program's own native code: a triangle edge record, 8 bytes (its buffer steps 8 bytes).
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct TriangleEdgeStruct
{
	private long data;
}
