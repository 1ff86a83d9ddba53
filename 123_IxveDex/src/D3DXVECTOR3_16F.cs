/*
 * Six opaque bytes laid out sequentially, aligned by a short.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 6)]
internal struct D3DXVECTOR3_16F
{
    short alignment;
}
