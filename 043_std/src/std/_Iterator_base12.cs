/*
 * Sixteen-byte field-less layout, so two of them occupy 32 bytes.
 */
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    unsafe struct _Iterator_base12
    {
    }
}
