// Stand-in for a C++ standard library type that the decompiled glue names std.j (a template instance the decompiler
// gave a short name: a stream's basic_ios<char>; the glue declares its rdbuf, setstate, tie, widen and fill).
// No native std code is here: the glue reaches it through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct j
    {
    }
}
