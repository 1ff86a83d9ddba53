// Stand-in for the openNURBS toolkit's native type ON_BrepFace. The toolkit is not here: 117's Rhino reader
// reaches the type through pointers and reads the members below.
using System.Runtime.CompilerServices;

[NativeCppClass]
internal unsafe struct ON_BrepFace
{
    // The owning brep, the indices of the face's loops in ON_Brep::m_L, of its surface in ON_Brep::m_S, and whether
    // its orientation is reversed to the surface's (openNURBS's ON_BrepFace::m_brep, m_li, m_si, m_bRev).
    public ON_Brep* m_brep;
    public ON_SimpleArray<int> m_li;
    public int m_si;
    public bool m_bRev;
}
