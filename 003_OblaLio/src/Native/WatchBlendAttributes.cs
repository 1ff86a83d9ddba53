// A structure of the program's own native code, WatchBlendAttributes, that the glue reaches only through pointers;
// the native code itself is not here. No field is read by the managed code: it is opaque.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct WatchBlendAttributes
{
}
