/*
 * Sixteen opaque bytes with four-byte alignment from the int.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _D3DRECT
{
    int alignment;
}
