// Stand-in for the ACIS modeler kernel's native type DataVector48 (a safe_base-derived holder of 48 bytes that 122's glue names so; it holds a double). The kernel is not here: the glue reaches the type
// through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct DataVector48
{
}
