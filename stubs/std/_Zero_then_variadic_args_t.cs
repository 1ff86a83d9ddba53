// Stand-in for a C++ standard library type that the decompiled glue names std._Zero_then_variadic_args_t (the empty
// tag of a compressed pair built with no allocator argument). No native std code is here: the glue reaches it through
// pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct _Zero_then_variadic_args_t
    {
    }
}
