using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the program's own native code: a triangle face of the program's own mesh code, 36 bytes (TriangleFaceAt steps 36 bytes).
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct TriangleFace
{
	private int data;
}
