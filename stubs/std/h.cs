// Stand-in for a C++ standard library type that the decompiled glue names std.h (a template instance the decompiler
// gave a short name: a stream buffer, basic_streambuf<char>; the glue declares its sputn and sputc).
// No native std code is here: the glue reaches it through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct h
    {
    }
}
