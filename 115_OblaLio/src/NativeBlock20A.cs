/*
 * Fixed 20-byte sequential native layout holding one declared private int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct NativeBlock20A
{
    // Fields
    private int value;
}
