/*
 * Opaque 72-byte block; Size reserves space beyond the long field.
 */
using System.Runtime.InteropServices;

namespace DxWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    internal unsafe struct CThickLineNative
    {
        long alignment;
    }
}
