/*
 * Opaque 24-byte value type, four-byte aligned by its int.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct _D3DVERTEXBUFFER_DESC
{
    int alignment;
}
