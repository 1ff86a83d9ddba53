/*
 * Opaque eight-byte block, filled entirely by its single long field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ID3DXBuffer
{
    long alignment;
}
