// Stand-in for the C++ standard library's std::ios_base, which the decompiled glue names std.ios_base (it declares its
// flags, width and good). No native std code is here: the glue reaches it through pointers only. 72 bytes, the size
// that 100's NativeLayouts.ios_base gives it.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    [NativeCppClass]
    internal struct ios_base
    {
    }
}
