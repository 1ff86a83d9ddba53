/*
 * Opaque eight-byte block in the std namespace, one long wide.
 */
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal unsafe struct _Fnv1a_hasher
    {
        long alignment;
    }
}
