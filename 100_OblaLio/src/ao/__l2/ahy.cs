using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ao.__l2
{
	/// <summary>
	/// Layout of the program's own native code: a support holder; the code writes only its first address.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ahy
	{
		private long data;
	}
}
