using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// A managed object's handle kept in native memory (a GCHandle stored as a 64-bit integer), as the module's load
/// error text is kept.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct IndexLink
{
}
