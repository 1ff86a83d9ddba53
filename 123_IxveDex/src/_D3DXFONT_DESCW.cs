/*
 * Eighty-eight opaque bytes; the int field sets their alignment.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 88)]
internal struct _D3DXFONT_DESCW
{
    int alignment;
}
