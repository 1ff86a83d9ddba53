// A structure of the program's own native code, d.rc, that the glue reaches only through pointers; the native code
// itself is not here. No field is read by the managed code: it is opaque.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace d
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct rc
    {
    }
}
