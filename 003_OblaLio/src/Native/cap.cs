// A structure of the program's own native code: the 8-byte slot that holds the GCHandle of a lattice job's
// managed data (Module1.CurveListsAndShapes.cs reads it as a long). No other field is read.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct cap
{
}
