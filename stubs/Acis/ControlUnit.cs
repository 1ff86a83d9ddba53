// Stand-in for the ACIS modeler kernel's native type ControlUnit (a safe_base-derived value holder that 122's glue names so; its value is a double). The kernel is not here: the glue reaches the type
// through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ControlUnit
{
}
