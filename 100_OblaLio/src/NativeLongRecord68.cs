/*
 * Gives managed code an opaque 68-byte sequential native C++ value, marked with UnsafeValueType.
 */
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 68)]
internal struct NativeLongRecord68
{
	private long data;
}
