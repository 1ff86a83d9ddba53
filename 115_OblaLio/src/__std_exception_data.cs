/*
 * Fixed 16-byte sequential native layout holding one declared private long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct __std_exception_data
{
    // Fields
    private long value;
}
