/*
 * Eight-byte opaque struct; its long field fills the declared Size.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ID3DXSprite
{
    long alignment;
}
