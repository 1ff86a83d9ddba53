/*
 * Thirty-two opaque bytes; Size pads well past the long field.
 */
using System.Runtime.InteropServices;

namespace DxWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal unsafe struct CNativeSprite
    {
        long alignment;
    }
}
