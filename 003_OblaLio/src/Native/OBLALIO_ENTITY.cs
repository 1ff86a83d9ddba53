// A structure of the program's own native code: its base ACIS entity, 48 bytes (the size the glue reports for it,
// Module1.UnorderedTables.cs). No field is read by the managed code: it is opaque.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct OBLALIO_ENTITY
{
}
