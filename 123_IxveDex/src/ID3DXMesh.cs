/*
 * Opaque eight-byte block sized exactly to its long field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ID3DXMesh
{
    long alignment;
}
