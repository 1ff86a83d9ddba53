/*
 * Opaque eight-byte value type holding nothing but one long.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ID3DXInclude
{
    long alignment;
}
