// Stand-in for a C++ standard library type that the decompiled glue of 161 names std.WideString
// (basic_string<wchar_t>, whose pair, value and allocator start at offset 0).
// No native std code is here: the glue reaches it through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    internal struct WideString
    {
    }
}
