/*
 * Opaque 8-byte block: sizeof(ContainerBaseRef) is 8 and it has no fields.
 */
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    unsafe struct ContainerBaseRef
    {
    }
}
