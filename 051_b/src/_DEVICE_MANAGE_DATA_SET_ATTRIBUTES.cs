/*
 * Opaque 28-byte native structure with one 4-byte int declared. Size keeps the full width, so
 * pointer arithmetic steps 28 bytes.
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
internal struct _DEVICE_MANAGE_DATA_SET_ATTRIBUTES
{
    private int value;
}
