/*
 * Gives managed code an opaque 56-byte sequential native value, with a nested Node type of the
 * same 56-byte size.
 */
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct GaussMapHierarchy
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 56)]
	internal struct Node
	{
		private long data;
	}

	private long data;
}
