using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DwgOdaSub
{
	/// <summary>
	/// Layout of the program's own native code: a value whose constructor and destructor do nothing here (edp, edq); the code reads no field of it.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ez
	{
	}
}
