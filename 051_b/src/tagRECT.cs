/*
 * Opaque 16-byte native rectangle layout of four 4-byte coordinates, of which only the first int
 * is declared.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size=16)]
[NativeCppClass]
internal struct tagRECT
{
    private int value;
}
