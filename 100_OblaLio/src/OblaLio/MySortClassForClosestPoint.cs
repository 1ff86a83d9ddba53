using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace OblaLio
{
	/// <summary>
	/// Layout of the program's own native code: the sort object of the closest-point search, held
	/// by address (StoreClosestPointSortValue keeps it, CompareKxValues compares two indices
	/// through it with mxs).
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct MySortClassForClosestPoint
	{
		private long data;
	}
}
