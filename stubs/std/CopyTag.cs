// Stand-in for a C++ standard library type that the decompiled glue names std.CopyTag: an iterator category tag chosen at compile time (no data).
// No native std code is here: the glue passes it by value only to pick an overload.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CopyTag
    {
    }
}
