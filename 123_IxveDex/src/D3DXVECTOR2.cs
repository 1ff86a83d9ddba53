/*
 * Eight opaque bytes; only Size and the float's alignment matter.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct D3DXVECTOR2
{
    float alignment;
}
