/*
 * Opaque 28-byte native structure. Its declared int covers 4 bytes, and Size reserves the other
 * 24.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[StructLayout(LayoutKind.Sequential, Size=28)]
[UnsafeValueType]
[NativeCppClass]
internal struct _DEVICE_DSM_DEFINITION
{
    private int value;
}
