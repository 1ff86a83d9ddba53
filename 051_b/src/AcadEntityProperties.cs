/*
 * Opaque 12176-byte native C++ value type. Size pads well past its one long, and other classes
 * hold pointers to it.
 */
#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


[StructLayout(LayoutKind.Sequential, Size=12176)]
[NativeCppClass]
[UnsafeValueType]
internal struct AcadEntityProperties
{
    private long value;
}
