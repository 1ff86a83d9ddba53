/*
 * Fixed 8-byte sequential native layout filled by one private long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct IUnknown
{
    // Fields
    private long value;
}
