using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLayouts
{
	/// <summary>
	/// Layout of the program's own native code: a native buffer of three addresses (first, last, end of storage); the code reads the first at offset 0.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct TriangleEdgeBuffer
	{
		private long data;
	}
}
