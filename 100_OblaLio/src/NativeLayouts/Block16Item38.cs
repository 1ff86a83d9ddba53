using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLayouts
{
	/// <summary>
	/// Layout of the program's own native code: a native block of 16 bytes.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct Block16Item38
	{
		private long data;
	}
}
