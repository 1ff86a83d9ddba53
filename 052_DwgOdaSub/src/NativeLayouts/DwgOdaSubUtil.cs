using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DwgOdaSub
{
	/// <summary>
	/// Layout of the program's own native code: the DWG reader and writer over the ODA toolkit that InitializeSub
	/// allocates (528 bytes) and WriteToAcad, ReadFromAcad and OutputExtents work on. The code reads no field of it.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 528)]
	internal struct DwgOdaSubUtil
	{
	}
}
