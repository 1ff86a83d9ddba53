using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLayouts
{
	/// <summary>
	/// Layout of the program's own native code: a native value of one address; the code reads its first 8 bytes.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct wn
	{
		private long data;

		/// <summary>
		/// A wm converts to a wn by its one address, as the code assigns one to the other.
		/// </summary>
		public static unsafe implicit operator wn(wm value)
		{
			return *(wn*)&value;
		}
	}
}
