/*
 * Fixed 95-byte sequential native layout with one declared long, flagged UnsafeValueType.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 95)]
[NativeCppClass]
internal struct NativeBlock95
{
    // Fields
    private long value;
}
