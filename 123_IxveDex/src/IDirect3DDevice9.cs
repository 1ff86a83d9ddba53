/*
 * Eight-byte opaque block exactly covered by its long field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IDirect3DDevice9
{
    long alignment;
}
