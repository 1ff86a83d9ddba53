/*
 * Fixed 16-byte sequential native layout with one declared long, flagged UnsafeValueType.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
[NativeCppClass]
internal struct _EVENT_DESCRIPTOR
{
    // Fields
    private long value;
}
