// A structure of the program's own native code, WatchBlendAttributes, that the glue reaches only through pointers;
// the native code itself is not here. The glue reads one field: the list that collects the entities whose blends are
// watched (Module1.vaw adds to it).
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 8)]
[NativeCppClass]
internal unsafe struct WatchBlendAttributes
{
    [FieldOffset(0)]
    internal ENTITY_LIST* m_EdgePairsConnections;
}
