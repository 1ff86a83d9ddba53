/*
 * Opaque 16-byte native structure, wide enough for two 64-bit pointers, declared with just one
 * long.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[StructLayout(LayoutKind.Sequential, Size=16)]
[NativeCppClass]
internal struct __crt_locale_pointers
{
    private long value;
}
