/*
 * Fixed 196-byte sequential native layout with one declared int, flagged UnsafeValueType.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 196)]
[UnsafeValueType]
[NativeCppClass]
internal struct PNTriangleControlPts
{
    // Fields
    private int value;
}
