// Stand-in for the U3D library's IFXNode, a node of the U3D scene (the writer keeps the world node). The library is native code that is not here: the
// PDF writer only holds and passes pointers to it, so the type has no members.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IFXNode
{
}
