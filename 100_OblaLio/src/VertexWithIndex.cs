using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the program's own native code: a vertex with its index, 16 bytes (CountVertexWithIndex divides by 16).
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct VertexWithIndex
{
	private long data;
}
