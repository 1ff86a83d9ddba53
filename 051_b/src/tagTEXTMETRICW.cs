/*
 * Opaque 60-byte native text-metric layout. Its four character fields take 2 bytes each, making it
 * 4 bytes wider than the 56-byte narrow form.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size=60)]
[NativeCppClass]
internal struct tagTEXTMETRICW
{
    private int value;
}
