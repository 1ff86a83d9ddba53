/*
 * Opaque 2112-byte native C++ value type with no members, reached by pointer from
 * AlternativeTextTuple and OrdinateDimensionData.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[StructLayout(LayoutKind.Sequential, Size=2112)]
[NativeCppClass]
[UnsafeValueType]
internal struct AcadTextProperties
{
    private long value;
}
