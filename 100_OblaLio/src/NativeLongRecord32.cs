/*
 * Gives managed code an opaque 32-byte sequential native C++ value, marked with UnsafeValueType.
 */
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct NativeLongRecord32
{
	private long data;
}
