using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DwgOdaSub
{
	/// <summary>
	/// Layout of the program's own native code: an array of the DWG toolkit; its first 8 bytes point at the elements, 16 bytes past the start of the shared buffer that the release call takes.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct kg
	{
		private long data;
	}
}
