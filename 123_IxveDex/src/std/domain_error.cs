/*
 * Opaque 24-byte block, internal by default, aligned by a long.
 */
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    unsafe struct domain_error
    {
        long alignment;
    }
}
