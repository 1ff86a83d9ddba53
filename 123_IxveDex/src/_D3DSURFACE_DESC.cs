/*
 * Opaque 32-byte block; the int field sets its alignment.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32)]
internal unsafe struct _D3DSURFACE_DESC
{
    int alignment;
}
