using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the program's own native code: the edge-length sort order; the code only passes its address.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 1)]
internal struct EdgeLengthBasedCompare
{
	private byte data;
}
