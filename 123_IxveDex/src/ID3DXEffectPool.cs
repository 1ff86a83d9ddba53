/*
 * Opaque block of eight bytes matching its one long field.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ID3DXEffectPool
{
    long alignment;
}
