/*
 * Opaque 32-byte block; beyond the first long, Size supplies padding.
 */
using System.Runtime.InteropServices;

namespace DxWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal unsafe struct CNativeStateBlock
    {
        long alignment;
    }
}
