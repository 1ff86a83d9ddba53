/*
 * Eight opaque bytes, sequential layout, taken up by one long.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ID3DXLine
{
    long alignment;
}
