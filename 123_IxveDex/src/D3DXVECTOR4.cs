/*
 * Sixteen-byte opaque block whose float field gives four-byte alignment.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct D3DXVECTOR4
{
    float alignment;
}
