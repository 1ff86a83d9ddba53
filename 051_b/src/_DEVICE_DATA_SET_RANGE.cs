/*
 * Opaque 16-byte native Windows structure flagged UnsafeValueType. Only its first 8 bytes are
 * declared, as a long.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[StructLayout(LayoutKind.Sequential, Size=16)]
[UnsafeValueType]
[NativeCppClass]
internal struct _DEVICE_DATA_SET_RANGE
{
    private long value;
}
