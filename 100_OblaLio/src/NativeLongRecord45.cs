/*
 * Gives managed code an opaque 45-byte sequential native C++ value, marked with UnsafeValueType.
 */
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 45)]
internal struct NativeLongRecord45
{
	private long data;
}
