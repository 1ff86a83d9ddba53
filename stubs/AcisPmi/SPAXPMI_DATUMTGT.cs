// Stand-in for the ACIS PMI component's native type SPAXPMI_DATUMTGT. The kernel is not here: the translator reaches the type
// through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct SPAXPMI_DATUMTGT
{
}
