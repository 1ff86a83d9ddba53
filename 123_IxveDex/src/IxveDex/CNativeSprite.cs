using System.Runtime.InteropServices;

namespace IxveDex
{
    /// <summary>
    /// A 32-byte opaque block; keep the size matched to native.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal unsafe struct CNativeSprite
    {
        long alignment;
    }
}
