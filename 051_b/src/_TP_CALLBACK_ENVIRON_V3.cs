/*
 * Opaque 72-byte native callback environment, 8 bytes larger than the V1 layout, exposing no
 * members.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[StructLayout(LayoutKind.Sequential, Size=72)]
[NativeCppClass]
internal struct _TP_CALLBACK_ENVIRON_V3
{
    private long value;
}
