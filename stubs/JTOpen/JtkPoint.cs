// Stand-in for the JT Open toolkit's JtkPoint (a 3D point entity), as far as 099's glue names it: an opaque native object
// reached only through pointers; the toolkit is not here.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct JtkPoint
{
    private long storage;
}
