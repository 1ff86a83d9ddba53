// Stand-in for a type of the C++ boost libraries that the decompiled glue names boost.unordered.detail.dhg (a
// template instance the decompiler gave a short name). No native boost code is here: the glue reaches it through
// pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace boost.unordered.detail
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct dhg
    {
    }
}
