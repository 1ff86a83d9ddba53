// Stand-in for the JT Open toolkit's JtkPMIUserDefinedSymbol (a PMI user-defined symbol), as far as 099's glue names it: an opaque native object
// reached only through pointers; the toolkit is not here.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct JtkPMIUserDefinedSymbol
{
    private long storage;
}
