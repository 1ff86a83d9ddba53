// A structure of the program's own native code, WatchBlendAttributes, that the glue reaches only through pointers;
// the native code itself is not here. The glue reads its one field, the list of edge-pair connections (the struct's
// 8 bytes).
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct WatchBlendAttributes
{
    internal ENTITY_LIST* m_EdgePairsConnections;
}
