/*
 * Opaque 64-byte block, internal by default, aligned by a long.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 64)]
struct _D3DPRESENT_PARAMETERS_
{
    long alignment;
}
