/*
 * Opaque 104-byte value type aligned by its int field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 104)]
internal struct _D3DLIGHT9
{
    int alignment;
}
