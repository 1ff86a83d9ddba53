/*
 * Eight-byte opaque value; the long field covers all of it.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ID3DXEffect
{
    long alignment;
}
