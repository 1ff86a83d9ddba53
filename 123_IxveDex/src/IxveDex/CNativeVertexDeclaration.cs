using System.Runtime.InteropServices;

namespace IxveDex
{
    /// <summary>
    /// A 32-byte opaque block; keep the size exact.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct CNativeVertexDeclaration
    {
        long alignment;
    }
}
