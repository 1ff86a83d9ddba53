// Stand-in for the openNURBS toolkit's native type ON_BrepVertex. The toolkit is not here: 117's Rhino reader
// reaches the type through pointers only.
using System.Runtime.CompilerServices;

[NativeCppClass]
internal struct ON_BrepVertex
{
    // The vertex's location and tolerance (openNURBS's ON_BrepVertex::point and m_tolerance), read by 117's
    // RhinoVertex.
    public ON_3dPoint point;
    public double m_tolerance;
}
