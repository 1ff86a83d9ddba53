// Stand-in for a C++ standard library type that 052's decompiled glue names std.lb (a template instance the decompiler
// gave a short name: the allocator of OdString elements (fdt, fdy)). No native std code is here: the glue reaches it through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct lb
    {
    }
}
