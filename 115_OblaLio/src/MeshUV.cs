/*
 * Fixed 8-byte sequential native layout holding one declared private float.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct MeshUV
{
    // Fields
    private float value;
}
