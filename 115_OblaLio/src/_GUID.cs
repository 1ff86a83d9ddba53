/*
 * Fixed 16-byte sequential native layout with one int, flagged UnsafeValueType.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct _GUID
{
    // Fields
    private int value;
}
