/*
 * Fixed 8-byte sequential native layout filled by one private long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct _iobuf
{
    // Fields
    private long value;
}
