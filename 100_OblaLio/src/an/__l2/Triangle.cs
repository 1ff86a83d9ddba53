using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace an.__l2
{
	/// <summary>
	/// Layout of the program's own native code: a triangle of the native code; the code only passes its address.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct Triangle
	{
		private long data;
	}
}
