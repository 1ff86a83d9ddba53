// Stand-in for the native meshing kernel's type MELMEDEX.Meshing.FM.ModelKernel.Model. The kernel is not here: the
// glue reaches the type through pointers only.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MELMEDEX.Meshing.FM.ModelKernel
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct Model
    {
    }
}
