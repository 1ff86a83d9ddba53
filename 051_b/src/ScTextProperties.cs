/*
 * Opaque 56-byte native C++ value type. Size reserves 48 bytes beyond its single declared long.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=56)]
internal struct ScTextProperties
{
    private long value;
}
