using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the glue's own native handle type: an int[] held by the GCHandle in its one word (Module1's AllocIntArrayHandle, SetIntArray, GetIntArray, FreeIntArrayHandle).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct bz
{
}
