/*
 * Fixed 57-byte sequential native layout with one declared long, flagged UnsafeValueType.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 57)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock57
{
    // Fields
    private long value;
}
