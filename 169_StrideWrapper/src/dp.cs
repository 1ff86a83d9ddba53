using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the wrapper's own native code: an element of 32 bytes (blh counts them by the byte gap over 32).
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct dp
{
	private long data;
}
