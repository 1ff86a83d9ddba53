/*
 * Opaque 64-byte block aligned to four by its int.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct _D3DXMATRIXA16
{
    int alignment;
}
