// Stand-in for the native meshing kernel's type tgrid. The kernel is not here: the glue reaches the type through
// pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct tgrid
{
}
