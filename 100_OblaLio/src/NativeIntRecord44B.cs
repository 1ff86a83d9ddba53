/*
 * Gives managed code an opaque 44-byte sequential value for a native C++ type.
 */
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 44)]
internal struct NativeIntRecord44B
{
	private int data;
}
