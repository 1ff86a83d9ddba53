/*
 * Twenty-four-byte opaque struct, internal by default, long aligned.
 */
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    unsafe struct overflow_error
    {
        long alignment;
    }
}
