// Stand-in for the JT Open toolkit's JtkLineCurve (a straight line curve entity), as far as 099's glue names it: an opaque native object
// reached only through pointers; the toolkit is not here.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct JtkLineCurve
{
    private long storage;
}
