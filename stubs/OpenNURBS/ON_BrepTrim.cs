// Stand-in for the openNURBS toolkit's native type ON_BrepTrim. The toolkit is not here: 117's Rhino reader
// reaches the type through pointers and reads the members below.
using System.Runtime.CompilerServices;

[NativeCppClass]
internal unsafe struct ON_BrepTrim
{
    // The owning brep, the indices of the trim's 2d curve in ON_Brep::m_C2, of its edge in ON_Brep::m_E (-1 for
    // none) and of its loop in ON_Brep::m_L, and whether it runs against its edge (openNURBS's ON_BrepTrim::m_brep,
    // m_c2i, m_ei, m_li, m_bRev3d).
    public ON_Brep* m_brep;
    public int m_c2i;
    public int m_ei;
    public int m_li;
    public bool m_bRev3d;
}
