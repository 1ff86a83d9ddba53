/*
 * Fixed 52-byte sequential native layout holding one declared private int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 52)]
internal struct NativeBlock52B
{
    // Fields
    private int value;
}
