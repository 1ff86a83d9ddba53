/*
 * Opaque eight-byte block in DxWrapper, filled by one long.
 */
using System.Runtime.InteropServices;

namespace DxWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct CDirect3D
    {
        long alignment;
    }
}
