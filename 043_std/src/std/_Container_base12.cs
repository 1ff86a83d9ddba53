/*
 * Reserves eight bytes as an opaque sequential struct with no fields.
 */
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    unsafe struct _Container_base12
    {
    }
}
