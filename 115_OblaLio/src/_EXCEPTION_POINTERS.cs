/*
 * Fixed 16-byte sequential native layout holding one declared private long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
    // Fields
    private long value;
}
