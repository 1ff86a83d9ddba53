/*
 * Opaque 92-byte block; the int field sets four-byte alignment.
 */
using System.Runtime.InteropServices;

namespace DxWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 92)]
    internal struct LOGFONT
    {
        int alignment;
    }
}
