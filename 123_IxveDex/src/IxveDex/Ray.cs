/*
 * Opaque 240-byte block; the long field sets its alignment.
 */
using System.Runtime.InteropServices;

namespace DxWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 240)]
    internal struct Ray
    {
        long alignment;
    }
}
