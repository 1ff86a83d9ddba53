/*
 * Gives managed code an opaque 34-byte sequential native C++ value, marked with UnsafeValueType.
 */
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 34)]
internal struct NativeLongRecord34
{
	private long data;
}
