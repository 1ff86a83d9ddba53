/*
 * Opaque 24-byte value type aligned by its float field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct _GLYPHMETRICSFLOAT
{
    float alignment;
}
