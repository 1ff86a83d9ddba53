/*
 * Fixed 20-byte sequential native layout holding one declared private int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct NativeBlock20B
{
    // Fields
    private int value;
}
