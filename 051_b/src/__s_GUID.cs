/*
 * Opaque 16-byte native GUID layout like _GUID, flagged UnsafeValueType, with one int declared at
 * its start.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size=16)]
[NativeCppClass]
internal struct __s_GUID
{
    private int value;
}
