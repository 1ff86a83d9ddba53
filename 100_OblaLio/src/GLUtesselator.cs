using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the program's own native code: the GLU tessellator object; the code only passes its address.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct GLUtesselator
{
	private long data;
}
