/*
 * Eight opaque bytes whose single long field spans the block.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IDirect3DBaseTexture9
{
    long alignment;
}
