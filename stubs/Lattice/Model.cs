// Stand-in for the lattice library (LatticeAPI, UtilsAPI) (native, not here): only the types the glue of 100_OblaLio names.
// The glue holds them by pointer and hands them to the library's entry points; no layout is read.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LatticeAPI
{
	/// <summary>
	/// A lattice model, held by pointer.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct Model
	{
		private long data;

		/// <summary>
		/// A field of values over the model, held by pointer.
		/// </summary>
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct Field
		{
			private long data;
		}

		/// <summary>
		/// A mask over the model, held by pointer.
		/// </summary>
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct Mask
		{
			private long data;
		}
	}
}
