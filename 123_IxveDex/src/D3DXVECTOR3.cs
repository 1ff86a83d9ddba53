/*
 * Twelve opaque bytes; the float field sets four-byte alignment.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal unsafe struct D3DXVECTOR3
{
    float alignment;
}
