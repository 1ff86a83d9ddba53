/*
 * Opaque 4-byte native struct behind a strictly typed Windows handle. Its single int fills the
 * declared size.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[StructLayout(LayoutKind.Sequential, Size=4)]
[NativeCppClass]
internal struct HWND__
{
    private int value;
}
