using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

/// <summary>
/// The native side of RhinoEdge: its curve, end vertices and fins, read from the native edge
/// (openNURBS's ON_BrepEdge; the toolkit is a stand-in here).
/// </summary>
internal partial class RhinoEdge
{
    private unsafe RhinoEdge(ON_BrepEdge* edge)
    {
        m_edge = edge;
        m_trimmedCurve = null;
    }

    /// <summary>
    /// The curve the body converted for the edge's 3d curve index; none if it converted none.
    /// </summary>
    private unsafe ITrimmedCurve GetTrimmedCurve()
    {
        if (m_trimmedCurve == null)
        {
            RhinoBody body = RhinoBody.GetBody(m_edge->m_brep);
            if (body != null && body.Curve3dIndexMapCurve != null)
                body.Curve3dIndexMapCurve.TryGetValue(m_edge->m_c3i, out m_trimmedCurve);
        }
        return m_trimmedCurve;
    }

    /// <summary>
    /// The vertex at the start (end 0) or the end (end 1) of the edge.
    /// </summary>
    private unsafe IForeignVertex GetVertex(int end)
    {
        ON_Brep* brep = m_edge->m_brep;
        if (brep == null) return null;
        return RhinoVertex.GetVertex(brep, brep->m_V.At(m_edge->m_vi[end]));
    }

    public virtual unsafe ICollection<IForeignFin> Fins
    {
        get
        {
            var fins = new List<IForeignFin>();
            ON_Brep* brep = m_edge->m_brep;
            if (brep == null) return fins;
            for (int i = 0; i < m_edge->m_ti.Count(); ++i)
            {
                RhinoFin fin = RhinoFin.GetFin(brep->m_T.At(m_edge->m_ti.m_a[i]));
                if (fin != null) fins.Add(fin);
            }
            return fins;
        }
    }
}
