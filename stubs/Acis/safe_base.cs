// Stand-in for the ACIS modeler kernel's native type safe_base (the base of the kernel's safe pointers and option values). The kernel is not here: the glue reaches the type
// through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct safe_base
{
}
