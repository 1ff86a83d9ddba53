/*
 * Gives managed code an opaque 8-byte sequential value for a native C++ type.
 */
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct IndexMapComparison
{
	private long data;
}
