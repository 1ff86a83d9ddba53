/*
 * Opaque native C++ value type of exactly 8 bytes, the width of its single private long.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[StructLayout(LayoutKind.Sequential, Size=8)]
[NativeCppClass]
internal struct CadObjectRef
{
    private long value;
}
