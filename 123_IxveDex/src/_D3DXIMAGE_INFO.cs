/*
 * Opaque 28-byte block with four-byte alignment from its int.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct _D3DXIMAGE_INFO
{
    int alignment;
}
