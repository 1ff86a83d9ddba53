// A structure of the program's own native code: one tessellated face, 48 bytes, the stride at which the glue
// steps through a vector of them (Module1.Attributes.cs). No field is read by the managed code: it is opaque.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct TessFace
{
}
