/*
 * Public opaque 104-byte block; its long field stays private.
 */
using System.Runtime.InteropServices;

namespace DxWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 104)]
    public unsafe struct TriangleIndexMeshInternal
    {
        long alignment;
    }
}
