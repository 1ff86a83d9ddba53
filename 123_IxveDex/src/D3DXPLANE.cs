/*
 * Reserves sixteen opaque bytes, aligned to four by the float field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct D3DXPLANE
{
    float alignment;
}
