/*
 * Eight-byte opaque struct carrying only one long-sized field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IDirect3DQuery9
{
    long alignment;
}
