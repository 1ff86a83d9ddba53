/*
 * Opaque 4-byte native C++ value type with explicit layout. Its single int sits at offset 0 and
 * fills the whole struct.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[StructLayout(LayoutKind.Explicit, Size=4)]
[NativeCppClass]
internal struct ColorTable
{
    [FieldOffset(0)]private int value;
}
