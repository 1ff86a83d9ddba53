/*
 * Gives managed code an opaque 95-byte sequential native C++ value, marked with UnsafeValueType.
 */
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 95)]
internal struct NativeLongRecord95
{
	private long data;
}
