// Stand-in for a C++ standard library type that the decompiled glue of 161 names std.NarrowStringPair (the
// _Compressed_pair of basic_string<char>'s allocator and its _String_val, which starts at offset 0).
// No native std code is here: the glue reaches it through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    internal struct NarrowStringPair
    {
    }
}
