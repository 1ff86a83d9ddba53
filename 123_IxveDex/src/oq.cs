using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the glue's own native handle type: the message string of a failed module load held by the GCHandle in its one word (Module1's AllocMessageHandle, SetLoadErrorMessage, GetLoadErrorMessage, FreeMessageHandle).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct oq
{
}
