using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the program's own native code: a triangle edge record with its index, 12 bytes (its buffer steps 12 bytes).
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct TriangleEdgeStructWithIndex
{
	private int data;
}
