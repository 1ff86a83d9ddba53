// Stand-in for the openNURBS toolkit's native type ON_BrepEdge. The toolkit is not here: 117's Rhino reader
// reaches the type through pointers and reads the members below.
using System.Runtime.CompilerServices;

[NativeCppClass]
internal unsafe struct ON_BrepEdge
{
    // The owning brep, the index of the edge's 3d curve in ON_Brep::m_C3, of its start and end vertices in
    // ON_Brep::m_V, and of its trims in ON_Brep::m_T (openNURBS's ON_BrepEdge::m_brep, m_c3i, m_vi, m_ti).
    public ON_Brep* m_brep;
    public int m_c3i;
    public fixed int m_vi[2];
    public ON_SimpleArray<int> m_ti;
}
