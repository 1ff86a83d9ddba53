/*
 * Fixed 38-byte sequential native layout with one declared long, flagged UnsafeValueType.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 38)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock38
{
    // Fields
    private long value;
}
