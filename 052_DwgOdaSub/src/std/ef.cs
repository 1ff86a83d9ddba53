// Stand-in for a C++ standard library type that 052's decompiled glue names std.ef (a template instance the decompiler
// gave a short name: a value whose destructor does nothing (ela)). No native std code is here: the glue reaches it through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ef
    {
    }
}
