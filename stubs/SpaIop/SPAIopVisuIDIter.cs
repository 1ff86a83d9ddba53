// Stand-in for the 3D InterOp library (SPAI*, native, not here): only the types the glue of 161_part names.
// The glue holds them by pointer and hands them to the library's entry points; no layout is read.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// An object of the library, held by pointer.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct SPAIopVisuIDIter
{
	private long data;
}
