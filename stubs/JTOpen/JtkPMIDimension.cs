// Stand-in for the JT Open toolkit's JtkPMIDimension (a PMI dimension), as far as 099's glue names it: an opaque native object
// reached only through pointers; the toolkit is not here.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct JtkPMIDimension
{
    private long storage;
}
