/*
 * Opaque 4104-byte native C++ value type whose footprint is fixed by its Size attribute, not by
 * its single long field.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[StructLayout(LayoutKind.Sequential, Size=4104)]
[NativeCppClass]
[UnsafeValueType]
internal struct AcadVariables
{
    private long value;
}
