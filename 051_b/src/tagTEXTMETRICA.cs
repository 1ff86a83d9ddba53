/*
 * Opaque 56-byte native text-metric layout with 1-byte character fields. The wide form is 60
 * bytes.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size=56)]
[NativeCppClass]
internal struct tagTEXTMETRICA
{
    private int value;
}
