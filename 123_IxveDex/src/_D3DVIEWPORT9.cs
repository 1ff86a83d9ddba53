/*
 * Opaque 24-byte block aligned to four by its int.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct _D3DVIEWPORT9
{
    int alignment;
}
