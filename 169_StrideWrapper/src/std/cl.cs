// Stand-in for a C++ standard library type that 169's decompiled glue names std.cl (a template instance the decompiler
// gave a short name: the empty argument tuple of a piecewise construction, bmr's secondArgs). No native std code is
// here: the glue holds it by pointer, and reads no field of it.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cl
    {
    }
}
