// Stand-in for the lattice library (LatticeAPI, UtilsAPI) (native, not here): only the types the glue of 100_OblaLio names.
// The glue holds them by pointer and hands them to the library's entry points; no layout is read.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UtilsAPI
{
	/// <summary>
	/// A vector of integer cells of the library, held by pointer.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ICell3
	{
		private long data;
	}
}
