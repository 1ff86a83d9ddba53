/*
 * Opaque 16-byte value block; the float field sets four-byte alignment.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct D3DXCOLOR
{
    float alignment;
}
