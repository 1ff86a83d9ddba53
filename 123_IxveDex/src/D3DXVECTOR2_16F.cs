/*
 * Opaque four-byte block aligned to two by its short field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct D3DXVECTOR2_16F
{
    short alignment;
}
