using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the program's own native code: the C++ throw record _CxxThrowException takes; the code only passes its address.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct _s__ThrowInfo
{
	private long data;
}
