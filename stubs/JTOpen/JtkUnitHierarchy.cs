// Stand-in for the JT Open toolkit's JtkUnitHierarchy (a node of the assembly/part tree that owns PMI entities), as far as 099's glue names it: an opaque native object
// reached only through pointers; the toolkit is not here.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct JtkUnitHierarchy
{
    private long storage;
}
