// Stand-in for the JT Open toolkit's JtkPMIVisualEntity (a PMI entity that is drawn: frame, references, polylines, text), as far as 099's glue names it: an opaque native object
// reached only through pointers; the toolkit is not here.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct JtkPMIVisualEntity
{
    private long storage;
}
