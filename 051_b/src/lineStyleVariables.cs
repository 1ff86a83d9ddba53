/*
 * Opaque 2004-byte native C++ value type. Size reserves 2000 bytes beyond its one declared int.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size=2004)]
[NativeCppClass]
internal struct lineStyleVariables
{
    private int value;
}
