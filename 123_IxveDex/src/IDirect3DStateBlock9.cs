/*
 * Opaque eight-byte value whose long field fills it completely.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IDirect3DStateBlock9
{
    long alignment;
}
