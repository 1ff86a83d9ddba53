/*
 * Sixteen opaque bytes; the long field covers the first eight.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal unsafe struct _D3DLOCKED_RECT
{
    long alignment;
}
