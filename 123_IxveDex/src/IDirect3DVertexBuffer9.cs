/*
 * Eight-byte opaque value type consisting of one long field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IDirect3DVertexBuffer9
{
    long alignment;
}
