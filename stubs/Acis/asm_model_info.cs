// Stand-in for the ACIS modeler kernel's native type asm_model_info (the information an assembly model is created with). The kernel is not here: the glue reaches the type
// through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct asm_model_info
{
}
