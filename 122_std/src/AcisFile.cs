using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The translator's ACIS file: the C runtime file handle it opened, at offset 0 (null once closed).
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct AcisFile
{
}
