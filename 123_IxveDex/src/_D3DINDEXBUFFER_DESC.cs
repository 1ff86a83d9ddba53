/*
 * Opaque 20-byte block; the int field sets its alignment.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct _D3DINDEXBUFFER_DESC
{
    int alignment;
}
