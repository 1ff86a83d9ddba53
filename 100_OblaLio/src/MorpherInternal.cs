using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the program's own native code: the native morpher; the code only passes its address.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct MorpherInternal
{
	private long data;

	/// <summary>
	/// The native interpolators, in the order of Morpher.Interpolator, which is cast to it by value.
	/// </summary>
	internal enum Interpolator
	{
		PrimeRBF,
		BSpline,
		TetLinear,
		TetRBF,
		FFI,
	}
}
