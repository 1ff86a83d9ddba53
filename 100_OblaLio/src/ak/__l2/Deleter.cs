using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ak.__l2
{
	/// <summary>
	/// Layout of the program's own native code: the deleter that the code hands the stored address to.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct Deleter
	{
		private long data;
	}
}
