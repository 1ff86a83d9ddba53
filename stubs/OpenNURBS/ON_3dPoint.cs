// Stand-in for the openNURBS toolkit's native type ON_3dPoint: a point held by value, its three coordinates in
// order. The toolkit is not here.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct ON_3dPoint
{
    public double x;
    public double y;
    public double z;
}
