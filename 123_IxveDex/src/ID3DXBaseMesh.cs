/*
 * Eight opaque bytes, exactly the size of its long field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ID3DXBaseMesh
{
    long alignment;
}
