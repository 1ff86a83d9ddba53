/*
 * Fixed 4-byte sequential native layout filled by one private int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HDC__
{
    // Fields
    private int value;
}
