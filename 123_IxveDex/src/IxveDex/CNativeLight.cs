/*
 * Reserves 120 opaque bytes; the long field sets the alignment.
 */
using System.Runtime.InteropServices;

namespace DxWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 120)]
    internal struct CNativeLight
    {
        long alignment;
    }
}
