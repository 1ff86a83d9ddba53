using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the program's own native code: the native triangle boxes; the code only passes its address.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct TriangleBoxification
{
	private long data;
}
