// Stand-in for a C++ standard library type that the decompiled glue names std.ElementAllocator: the allocator of the 2-byte element vector (std::allocator<short>, no data).
// No native std code is here: the glue reaches it through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ElementAllocator
    {
    }
}
