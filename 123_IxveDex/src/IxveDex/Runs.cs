/*
 * Six opaque bytes, aligned to two by the short field.
 */
using System.Runtime.InteropServices;

namespace DxWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 6)]
    internal struct Runs
    {
        short alignment;
    }
}
