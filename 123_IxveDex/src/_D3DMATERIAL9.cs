/*
 * Opaque 68-byte block, four-byte aligned through its float field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 68)]
internal struct _D3DMATERIAL9
{
    float alignment;
}
