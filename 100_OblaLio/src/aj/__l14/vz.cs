using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace aj.__l14
{
	/// <summary>
	/// Layout of the program's own native code: the vertex-id comparer; the code only passes its address.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct vz
	{
		private byte data;
	}
}
