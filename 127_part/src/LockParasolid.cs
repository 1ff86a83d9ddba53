// A structure of the program's own native code, LockParasolid, that the glue reaches only through pointers; the native
// code itself is not here. It holds no field the managed code reads: a guard whose release (Module1.ReleaseParasolidLock)
// leaves the Parasolid kernel.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct LockParasolid
{
}
