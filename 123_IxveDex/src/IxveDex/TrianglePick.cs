/*
 * Opaque 176-byte value type aligned by its long field.
 */
using System.Runtime.InteropServices;

namespace DxWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 176)]
    internal unsafe struct TrianglePick
    {
        long alignment;
    }
}
