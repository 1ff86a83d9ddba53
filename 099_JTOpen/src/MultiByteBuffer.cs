using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The 2000-byte char buffer a name is converted into (ConvertWideToMultiByte gives wcstombs_s
/// that size for it).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 2000)]
[NativeCppClass]
[UnsafeValueType]
internal struct MultiByteBuffer
{
	private sbyte storage;
}
