/*
 * Fixed 12-byte sequential native layout holding one declared private float.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct MeshPosition
{
    // Fields
    private float value;
}
