// A structure of the program's own native code: the subdivision-surface entity, an OBLALIO_ENTITY of 136 bytes
// (the size the glue reports for it, Module1.UnorderedTables.cs). No field is read by the managed code: it is opaque.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 136)]
[NativeCppClass]
internal struct SubDivisionSurface
{
}
