// Stand-in for a C++ standard library type that the decompiled glue names std.bhn (a template instance the decompiler
// gave a short name). No native std code is here: the glue reaches it through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct bhn
    {
    }
}
