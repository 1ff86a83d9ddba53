using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DwgOdaSub
{
	/// <summary>
	/// Layout of the program's own native code: a smart pointer of the DWG toolkit; the code reads and clears its first 8 bytes, the object pointer (dwb).
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ar
	{
		private long data;
	}
}
