/*
 * Opaque 16-byte native GUID layout. Only a leading int is declared, and Size pads the remaining
 * 12 bytes.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct _GUID
{
    private int value;
}
