/*
 * Opaque 16-byte native C runtime locale structure. One long is declared and Size supplies the
 * rest.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=16)]
internal struct __crt_locale_data_public
{
    private long value;
}
