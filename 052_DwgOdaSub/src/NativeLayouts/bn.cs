using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DwgOdaSub
{
	/// <summary>
	/// Layout of the program's own native code: a smart pointer to a dimension style record; the code reads its first 8 bytes, the record pointer (dwc).
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct bn
	{
		private long data;
	}
}
