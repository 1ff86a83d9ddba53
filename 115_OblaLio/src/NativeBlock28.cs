/*
 * Fixed 28-byte sequential native layout holding one declared private int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct NativeBlock28
{
    // Fields
    private int value;
}
