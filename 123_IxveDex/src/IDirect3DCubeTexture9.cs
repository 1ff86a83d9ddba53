/*
 * Opaque value type of eight bytes, one long wide.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IDirect3DCubeTexture9
{
    long alignment;
}
