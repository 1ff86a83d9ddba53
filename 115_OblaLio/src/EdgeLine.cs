/*
 * Fixed 24-byte sequential native layout holding one declared private float.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct EdgeLine
{
    // Fields
    private float value;
}
