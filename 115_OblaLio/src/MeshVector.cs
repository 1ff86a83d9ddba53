/*
 * Fixed 12-byte sequential native layout holding one declared private float.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct MeshVector
{
    // Fields
    private float value;
}
