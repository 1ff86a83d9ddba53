using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeLayouts
{
	/// <summary>
	/// Layout of the program's own native code: a native value of 16 bytes.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct locale
	{
		private long data;

		/// <summary>
		/// Nested native value of 8 bytes.
		/// </summary>
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct _Locimp
		{
			private long data;
		}

		/// <summary>
		/// Nested native value of 16 bytes.
		/// </summary>
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 16)]
		internal struct facet
		{
			private long data;
		}

		/// <summary>
		/// Nested native value of 8 bytes.
		/// </summary>
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct id
		{
			private long data;
		}
	}
}
