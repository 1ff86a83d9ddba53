/*
 * Opaque 36-byte native structure, 8 bytes wider than its 28-byte input counterpart, declaring
 * only one int.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=36)]
internal struct _DEVICE_MANAGE_DATA_SET_ATTRIBUTES_OUTPUT
{
    private int value;
}
