using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DwgOdaSub
{
	/// <summary>
	/// Layout of the program's own native code: an object of the DWG toolkit's reference-counted kind (an OdRxObject, whose release its destructor calls); the code reads no field of it.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ie
	{
	}
}
