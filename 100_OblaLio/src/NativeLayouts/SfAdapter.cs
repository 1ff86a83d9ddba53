using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLayouts
{
	/// <summary>
	/// Layout of the program's own native code: a native value of one address; the code reads its first 8 bytes.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct SfAdapter
	{
		private long data;
	}
}
