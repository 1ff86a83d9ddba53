/*
 * Fixed 92-byte sequential native layout with one declared long, flagged UnsafeValueType.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 92)]
internal struct NativeBlock92
{
    // Fields
    private long value;
}
