// Stand-in for a C++ standard library type that the decompiled glue of 161 names std.CharAllocator (allocator<char>,
// empty).
// No native std code is here: the glue reaches it through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CharAllocator
    {
    }
}
