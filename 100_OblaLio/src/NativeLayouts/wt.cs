using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLayouts
{
	/// <summary>
	/// Layout of the program's own native code: a native value of one address; the code reads its first 8 bytes.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct wt
	{
		private long data;

		/// <summary>
		/// A ws converts to a wt by its one address, as the code assigns one to the other.
		/// </summary>
		public static unsafe implicit operator wt(ws value)
		{
			return *(wt*)&value;
		}
	}
}
