/*
 * Fixed 52-byte sequential native layout with one declared long, flagged UnsafeValueType.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 52)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock52A
{
    // Fields
    private long value;
}
