// Stand-in for a C++ standard library type that 052's decompiled glue names std.cg (a template instance the decompiler
// gave a short name: a string, whose small-buffer union the glue names std.cg._Bxty). No native std code is here: the glue reaches it through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct cg
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        internal struct _Bxty
        {
        }
    }
}
