/*
 * Fixed 24-byte layout with no fields, sized only by StructLayout.
 */
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    unsafe struct IteratorStateBlock
    {
    }
}
