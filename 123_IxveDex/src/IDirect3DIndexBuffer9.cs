/*
 * Opaque eight bytes; Size and the long field agree exactly.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IDirect3DIndexBuffer9
{
    long alignment;
}
