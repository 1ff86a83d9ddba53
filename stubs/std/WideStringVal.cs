// Stand-in for a C++ standard library type that the decompiled glue of 161 names std.WideStringVal (_String_val of
// basic_string<wchar_t>: the buffer or pointer, the size and the capacity).
// No native std code is here: the glue reaches it through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    internal struct WideStringVal
    {
        /// <summary>The small-string buffer or the pointer to the heap block (16 bytes).</summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        [NativeCppClass]
        internal struct _Bxty
        {
        }
    }
}
