/*
 * Fixed 8-byte sequential native layout holding one declared private int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct _ldiv_t
{
    // Fields
    private int value;
}
