/*
 * Opaque eight-byte block; the long field is its whole content.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IDirect3D9
{
    long alignment;
}
