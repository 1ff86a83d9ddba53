// A structure of the program's own native code: the program's ACIS attribute, 80 bytes (the size the glue
// reports for it, Module1.Attributes.cs). No field is read by the managed code: it is opaque.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 80)]
[NativeCppClass]
internal struct ATTRIB_OBLALIO
{
}
