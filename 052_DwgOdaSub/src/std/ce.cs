// Stand-in for a C++ standard library type that 052's decompiled glue names std.ce (a template instance the decompiler
// gave a short name: an allocator, whose max_size egi answers). No native std code is here: the glue reaches it through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ce
    {
    }
}
