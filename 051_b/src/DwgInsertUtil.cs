/*
 * Public opaque 184-byte native C++ value type, marked not CLS-compliant and offering no members
 * to call.
 */
#pragma warning disable 0105
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[StructLayout(LayoutKind.Sequential, Size=184)]
[NativeCppClass]
[CLSCompliant(false)]
public struct DwgInsertUtil
{
    private long value;
}
