/*
 * Fixed 35-byte sequential native layout with one declared long, flagged UnsafeValueType.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 35)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock35
{
    // Fields
    private long value;
}
