using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the glue's own native handle type: a string held by the GCHandle in its one word (Module1's AllocStringHandle, SetHandleString, GetHandleString, FreeStringHandle).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct mo
{
}
