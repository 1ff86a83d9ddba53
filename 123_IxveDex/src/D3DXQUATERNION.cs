/*
 * Opaque 16-byte value type, aligned by its one float field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct D3DXQUATERNION
{
    float alignment;
}
