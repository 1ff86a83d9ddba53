/*
 * Fixed 28-byte sequential native layout with one declared int, flagged UnsafeValueType.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct _DEVICE_MANAGE_DATA_SET_ATTRIBUTES
{
    // Fields
    private int value;
}
