/*
 * Fixed 36-byte sequential native layout with one declared int, flagged UnsafeValueType.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 36)]
[UnsafeValueType]
internal struct _DEVICE_MANAGE_DATA_SET_ATTRIBUTES_OUTPUT
{
    // Fields
    private int value;
}
