using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the wrapper's own native code: a holder of one GCHandle of the check-message list, in its first word (bgb, bgc, bgd).
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ds
{
	private long data;
}
