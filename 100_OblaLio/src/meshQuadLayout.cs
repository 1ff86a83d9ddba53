using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the program's own native code: the quad layout of a mesh; the code only passes its address.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct meshQuadLayout
{
	private long data;

	/// <summary>
	/// The kind of a node of the quad layout, as the native code returns it.
	/// </summary>
	internal enum quadNodeType
	{
	}
}
