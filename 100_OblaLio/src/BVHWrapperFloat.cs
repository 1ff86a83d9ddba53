/*
 * Gives managed code an opaque 24-byte sequential value for a native C++ type.
 */
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct BVHWrapperFloat
{
	private long data;
}
