using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace aj.__l49
{
	/// <summary>
	/// Layout of the program's own native code: a native value of one address.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct vw
	{
		private long data;
	}
}
