/*
 * Fixed 36-byte sequential native layout with one declared int, flagged UnsafeValueType.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct _s__CatchableType
{
    // Fields
    private int value;
}
