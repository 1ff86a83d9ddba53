// Stand-in for the JT Open toolkit's JtkPart (a part node of the assembly/part tree), as far as 099's glue names it: an opaque native object
// reached only through pointers; the toolkit is not here.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct JtkPart
{
    private long storage;
}
