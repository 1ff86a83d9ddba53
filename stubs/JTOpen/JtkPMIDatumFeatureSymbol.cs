// Stand-in for the JT Open toolkit's JtkPMIDatumFeatureSymbol (a PMI datum feature symbol), as far as 099's glue names it: an opaque native object
// reached only through pointers; the toolkit is not here.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct JtkPMIDatumFeatureSymbol
{
    private long storage;
}
