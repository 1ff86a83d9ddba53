/*
 * Opaque 16-byte block; arrays of it step in 16-byte strides.
 */
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    unsafe struct _Container_proxy
    {
    }
}
