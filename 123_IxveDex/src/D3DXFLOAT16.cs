/*
 * Opaque two-byte value block, filled exactly by its single short.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 2)]
internal struct D3DXFLOAT16
{
    short alignment;
}
