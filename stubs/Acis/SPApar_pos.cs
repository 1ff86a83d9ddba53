// Stand-in for the ACIS modeler kernel's native type SPApar_pos. The kernel is not here: the glue reaches the type
// through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct SPApar_pos
{
}
