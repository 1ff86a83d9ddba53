/*
 * Reserves a 36-byte opaque block for DDSEntry; it declares no fields.
 */
using System.Runtime.InteropServices;

namespace DDS
{
    [StructLayout(LayoutKind.Sequential, Size = 36)]
    unsafe struct DDSEntry
    {
    }
}
