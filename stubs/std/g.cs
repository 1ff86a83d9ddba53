// Stand-in for a C++ standard library type that the decompiled glue names std.g (a template instance the decompiler
// gave a short name: an output stream, basic_ostream<char>; the glue declares its flush and put).
// No native std code is here: the glue reaches it through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct g
    {
    }
}
