/*
 * Opaque 8-byte native division result. One 4-byte int is declared, and Size covers the second
 * 4-byte value.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=8)]
internal struct _ldiv_t
{
    private int value;
}
