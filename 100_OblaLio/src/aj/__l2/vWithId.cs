using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace aj.__l2
{
	/// <summary>
	/// Layout of the program's own native code: a vertex with its id, 16 bytes; the id is the first 8 bytes (GetVertexId, GetVertexIdAt).
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct vWithId
	{
		private long data;
	}
}
