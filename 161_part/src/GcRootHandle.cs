using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the module's own native code: a holder of one GCHandle, its IntPtr kept as a 64-bit
/// integer in the first word (AllocHandle writes it; GetHandleString, SetHandleString and
/// FreeHandle read it).
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct GcRootHandle
{
    private long data;
}
