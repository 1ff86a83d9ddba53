/*
 * Fixed 32-byte sequential native layout holding one declared private long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct _Ctypevec
{
    // Fields
    private long value;
}
