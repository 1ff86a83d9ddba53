/*
 * Opaque 24-byte native Windows structure. A length, a pointer and a flag, plus alignment padding,
 * fill the 24 bytes.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct _SECURITY_ATTRIBUTES
{
    private long value;
}
