/*
 * Fixed 36-byte sequential native layout holding one declared private int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct _s__RTTICompleteObjectLocator2
{
    // Fields
    private int value;
}
