/*
 * Public opaque native C++ value type of 192392 bytes, not CLS-compliant. Every copy by value
 * moves that whole block.
 */
#pragma warning disable 0105
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=192392)]
[CLSCompliant(false)]
public struct Util
{
    private long value;
}
