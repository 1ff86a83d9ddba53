using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace an.__l10
{
	/// <summary>
	/// Layout of the program's own native code: a holder of one address; the code writes only its first address.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct aix
	{
		private long data;
	}
}
