// Stand-in for the JT Open toolkit's JtkPMISurfaceFinish (a PMI surface finish symbol), as far as 099's glue names it: an opaque native object
// reached only through pointers; the toolkit is not here.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct JtkPMISurfaceFinish
{
    private long storage;
}
