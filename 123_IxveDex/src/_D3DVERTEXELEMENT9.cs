/*
 * Eight opaque bytes whose short field gives two-byte alignment.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct _D3DVERTEXELEMENT9
{
    short alignment;
}
