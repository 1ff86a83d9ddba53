using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace af
{
	/// <summary>
	/// Layout of the program's own native code: a simple edge record; the code only passes its address.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct SimpleEdge
	{
		private long data;
	}
}
