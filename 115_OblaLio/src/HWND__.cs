/*
 * Fixed 4-byte sequential native layout filled by one private int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HWND__
{
    // Fields
    private int value;
}
