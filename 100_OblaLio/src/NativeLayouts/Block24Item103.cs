using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLayouts
{
	/// <summary>
	/// Layout of the program's own native code: a native block of 24 bytes.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct Block24Item103
	{
		private long data;
	}
}
