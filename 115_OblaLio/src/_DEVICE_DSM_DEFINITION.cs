/*
 * Fixed 28-byte sequential native layout with one declared int, flagged UnsafeValueType.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 28)]
[UnsafeValueType]
[NativeCppClass]
internal struct _DEVICE_DSM_DEFINITION
{
    // Fields
    private int value;
}
