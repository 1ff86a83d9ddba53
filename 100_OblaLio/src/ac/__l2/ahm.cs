using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ac.__l2
{
	/// <summary>
	/// Layout of the program's own native code: a Gauss map hierarchy holder; the code writes only its first address.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ahm
	{
		private long data;
	}
}
