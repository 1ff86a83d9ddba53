using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLayouts
{
	/// <summary>
	/// Layout of the program's own native code: a native block of 32 bytes.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	internal struct Block32Item39
	{
		private long data;
	}
}
