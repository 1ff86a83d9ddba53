/*
 * Opaque 24-byte block; Size pads past the long field.
 */
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    unsafe struct range_error
    {
        long alignment;
    }
}
