// Stand-in for the openNURBS toolkit's native type ON_BrepLoop. The toolkit is not here: 117's Rhino reader
// reaches the type through pointers and reads the members below.
using System.Runtime.CompilerServices;

[NativeCppClass]
internal unsafe struct ON_BrepLoop
{
    // The owning brep, the indices of the loop's trims in ON_Brep::m_T (in loop order) and of its face in ON_Brep::m_F
    // (openNURBS's ON_BrepLoop::m_brep, m_ti, m_fi).
    public ON_Brep* m_brep;
    public ON_SimpleArray<int> m_ti;
    public int m_fi;
}
