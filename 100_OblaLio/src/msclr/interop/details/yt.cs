using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace msclr.interop.details
{
	/// <summary>
	/// Layout of the program's own native code: a marshalled native string holder; the code reads only its first address.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct yt
	{
		private long data;
	}
}
