// Stand-in for the ACIS modeler kernel's native type SPAvector (a vector of three doubles). The kernel is not here: the glue reaches the type
// through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct SPAvector
{
}
