/*
 * Opaque eight-byte block; its short field sets two-byte alignment.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct D3DXVECTOR4_16F
{
    short alignment;
}
