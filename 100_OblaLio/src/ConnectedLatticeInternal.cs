/*
 * Gives managed code a public, opaque 96-byte sequential value for a native C++ type.
 */
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 96)]
public struct ConnectedLatticeInternal
{
	private long data;
}
