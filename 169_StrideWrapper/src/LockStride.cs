using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the wrapper's own native code: the scoped holder of the kernel lock (bpb enters Lock, bpc exits it); it holds nothing.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 1)]
internal struct LockStride
{
	private byte data;
}
