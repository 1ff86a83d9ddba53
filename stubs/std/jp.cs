// Stand-in for a C++ standard library type that the decompiled glue names std.jp (a template instance the decompiler
// gave a short name). No native std code is here: the glue reaches it through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct jp
    {
        // The copy tag the glue passes by value to pick the copying overload (an empty C++ tag: one byte).
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        internal struct _Copy_tag
        {
        }
    }
}
