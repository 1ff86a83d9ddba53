/*
 * Opaque 48-byte native Windows message structure. Size reserves 40 bytes beyond the single
 * declared long.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[StructLayout(LayoutKind.Sequential, Size=48)]
[NativeCppClass]
internal struct tagMSG
{
    private long value;
}
