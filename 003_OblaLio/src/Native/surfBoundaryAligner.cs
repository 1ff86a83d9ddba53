// A structure of the program's own native code: the aligner of a surface's boundary sides that the glue reaches
// through pointers (Module1.LoftAndSweep.cs), with the side enum that keys its map. No field is read by the managed code.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct surfBoundaryAligner
{
    internal enum side
    {
    }
}
