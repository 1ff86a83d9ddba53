// Stand-in for a C++ standard library type that 052's decompiled glue names std.cb (a template instance the decompiler
// gave a short name: a stream buffer, whose put and get calls go to std.cc's (eec, eed)). No native std code is here: the glue reaches it through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct cb
    {
    }
}
