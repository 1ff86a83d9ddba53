// Stand-in for a C++ standard library type that the decompiled glue names std.gf (a template instance the decompiler
// gave a short name: a string, whose small-buffer union the glue names std.gf._Bxty). No native std code is here: the
// glue reaches it through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct gf
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        internal struct _Bxty
        {
        }
    }
}
