/*
 * Thirty-two-byte opaque value type, aligned by its long field.
 */
using System.Runtime.InteropServices;

namespace DxWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct CNativeVertexDeclaration
    {
        long alignment;
    }
}
