// Stand-in for the PLM XML SDK (native, not here): only the types the glue of 128_c names.
// The glue holds them by pointer and hands them to the SDK's entry points; no layout is read.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace plmxml60
{
	/// <summary>
	/// An object of the SDK, held by pointer (16 bytes, as 128's own plmxml60 blocks are).
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct UserValue
	{
		private long data;
	}
}
