using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the glue's own native handle type: a byte array held by the GCHandle in its one word (Module1's AllocByteArrayHandle, SetByteArrayTarget, GetByteArrayTarget, ReadByteArrayTarget, FreeByteArrayHandle).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct oc
{
}
