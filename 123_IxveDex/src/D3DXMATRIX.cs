/*
 * Opaque 64-byte block; the int field fixes four-byte alignment.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 64)]
internal unsafe struct D3DXMATRIX
{
    int alignment;
}
