using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the glue's own native handle type: a stream held by the GCHandle in its one word (Module1's AllocStreamHandle, SetStreamTarget, GetStreamTarget, FreeStreamHandle).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct od
{
}
