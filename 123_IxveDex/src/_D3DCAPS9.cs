/*
 * Opaque 304-byte block whose int field gives four-byte alignment.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 304)]
internal unsafe struct _D3DCAPS9
{
    int alignment;
}
