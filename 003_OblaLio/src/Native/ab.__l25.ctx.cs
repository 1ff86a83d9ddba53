// A structure of the program's own native code, ab.__l25.ctx, that the glue reaches only through pointers; the native
// code itself is not here. No field is read by the managed code: it is opaque.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ab.__l25
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ctx
    {
    }
}
