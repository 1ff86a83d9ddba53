/*
 * Sixteen opaque bytes; the long covers only the first half.
 */
using System.Runtime.InteropServices;

namespace DxWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal unsafe struct CResourceList
    {
        long alignment;
    }
}
