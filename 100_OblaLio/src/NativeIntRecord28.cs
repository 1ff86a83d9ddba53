/*
 * Gives managed code an opaque 28-byte sequential value for a native C++ type.
 */
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct NativeIntRecord28
{
	private int data;
}
