using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ar.__l2
{
	/// <summary>
	/// Layout of the program's own native code: a support iterator; the code writes only its first address.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ahu
	{
		private long data;
	}
}
