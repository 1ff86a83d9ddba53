/*
 * Sixteen opaque bytes; the long field covers the first half.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal unsafe struct _D3DXMACRO
{
    long alignment;
}
