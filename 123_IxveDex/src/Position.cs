using System.Runtime.InteropServices;

/// <summary>
/// Layout of the program's own native code: a vertex position of the connected mesh, x, y and z as doubles (24 bytes),
/// as the mesh displays read positions (BodyDisplay's Position).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct Position
{
    public double x;
    public double y;
    public double z;
}
