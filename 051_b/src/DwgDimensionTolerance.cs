/*
 * Opaque 2024-byte native C++ value type, flagged by UnsafeValueType as holding an unmanaged
 * buffer. OrdinateDimensionData points to it.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[StructLayout(LayoutKind.Sequential, Size=2024)]
[UnsafeValueType]
[NativeCppClass]
internal struct DwgDimensionTolerance
{
    private long value;
}
