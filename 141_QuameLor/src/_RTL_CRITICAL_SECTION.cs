#pragma warning disable 0105
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


/// <summary>
/// Reserves 40 bytes with 8-byte alignment (the Win32 critical section on x64). Size, not the field, sets the length.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=40)]
internal struct _RTL_CRITICAL_SECTION
{
    private long value;
}
