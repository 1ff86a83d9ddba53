// A structure of the program's own native code: the lock around the ACIS kernel that the glue enters and
// leaves (Module1.CurveListsAndShapes.cs). No field is read by the managed code: it is opaque.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct LockAcis
{
}
