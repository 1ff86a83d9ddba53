// Stand-in for the openNURBS toolkit's native type ON_Brep. The toolkit is not here: 117's Rhino reader
// reaches the type through pointers and reads the members below.
using System.Runtime.CompilerServices;

[NativeCppClass]
internal unsafe struct ON_Brep
{
    // The brep's component arrays (openNURBS's ON_Brep::m_V, m_E, m_T, m_L, m_F), read by 117's Rhino topology adapters.
    public ON_ObjectArray<ON_BrepVertex> m_V;
    public ON_ObjectArray<ON_BrepEdge> m_E;
    public ON_ObjectArray<ON_BrepTrim> m_T;
    public ON_ObjectArray<ON_BrepLoop> m_L;
    public ON_ObjectArray<ON_BrepFace> m_F;
}
