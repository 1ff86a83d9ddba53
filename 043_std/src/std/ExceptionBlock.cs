/*
 * Opaque 24-byte sequential block whose contents managed code cannot read.
 */
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    unsafe struct ExceptionBlock
    {
    }
}
