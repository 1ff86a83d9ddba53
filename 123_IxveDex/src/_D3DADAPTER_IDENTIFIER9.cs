/*
 * Opaque 1104-byte block, internal by default, aligned by its long.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 1104)]
unsafe struct _D3DADAPTER_IDENTIFIER9
{
    long alignment;
}
