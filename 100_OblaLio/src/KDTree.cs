/*
 * Gives managed code an opaque 40-byte sequential native value, with a nested Node type kept
 * opaque at 56 bytes.
 */
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct KDTree
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 56)]
	internal struct Node
	{
		private long data;
	}

	private long data;
}
