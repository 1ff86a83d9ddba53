using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Layout of the program's own native code: a polygon with its neighbours, 52 bytes (CountPolygonWithNeighbors divides by 52).
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 52)]
internal struct PolygonWithNeighbors
{
	private int data;
}
