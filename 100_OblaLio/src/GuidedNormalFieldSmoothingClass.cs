/*
 * Gives managed code an opaque 408-byte sequential value for a native C++ type, fields unexposed.
 */
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 408)]
internal struct GuidedNormalFieldSmoothingClass
{
	private long data;
}
