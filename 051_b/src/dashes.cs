/*
 * Opaque 112-byte native C++ value type flagged UnsafeValueType. Size reserves 104 bytes past its
 * one long.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=112)]
[UnsafeValueType]
internal struct dashes
{
    private long value;
}
