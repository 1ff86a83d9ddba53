/*
 * Twelve opaque bytes aligned to four by the float field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal unsafe struct _D3DVECTOR
{
    float alignment;
}
