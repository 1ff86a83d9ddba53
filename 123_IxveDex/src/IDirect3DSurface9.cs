/*
 * Eight opaque bytes in sequential layout, one long wide.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IDirect3DSurface9
{
    long alignment;
}
