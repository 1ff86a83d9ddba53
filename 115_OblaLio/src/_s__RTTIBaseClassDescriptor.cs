/*
 * Fixed 36-byte sequential native layout with one declared int, flagged UnsafeValueType.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct _s__RTTIBaseClassDescriptor
{
    // Fields
    private int value;
}
