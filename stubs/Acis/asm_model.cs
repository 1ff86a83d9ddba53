// Stand-in for the ACIS modeler kernel's native type asm_model (an assembly model of the assembly modeling component). The kernel is not here: the glue reaches the type
// through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct asm_model
{
}
