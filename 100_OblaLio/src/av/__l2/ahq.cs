using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace av.__l2
{
	/// <summary>
	/// Layout of the program's own native code: a KD-tree iterator; the code reads and writes only its first address.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ahq
	{
		private long data;
	}
}
