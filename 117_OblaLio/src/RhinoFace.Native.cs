using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

/// <summary>
/// The native side of RhinoFace: its body, loops, edges, surface and orientation, read from the
/// native face (openNURBS's ON_BrepFace; the toolkit is a stand-in here).
/// </summary>
internal partial class RhinoFace
{
    private unsafe RhinoFace(ON_BrepFace* face)
    {
        m_face = face;
        m_surface = null;
    }

    public virtual unsafe IForeignBody Body => RhinoBody.GetBody(m_face->m_brep);

    /// <summary>
    /// The surface the body converted for the face's surface index; none if it converted none.
    /// </summary>
    private unsafe ISurface GetSurface()
    {
        if (m_surface == null)
        {
            RhinoBody body = RhinoBody.GetBody(m_face->m_brep);
            if (body != null && body.SurfaceIndexMapSurface != null)
                body.SurfaceIndexMapSurface.TryGetValue(m_face->m_si, out m_surface);
        }
        return m_surface;
    }

    private unsafe ICollection<IForeignLoop> GetLoops()
    {
        var loops = new List<IForeignLoop>();
        ON_Brep* brep = m_face->m_brep;
        if (brep == null) return loops;
        for (int i = 0; i < m_face->m_li.Count(); ++i)
        {
            RhinoLoop loop = RhinoLoop.GetLoop(brep->m_L.At(m_face->m_li.m_a[i]));
            if (loop != null) loops.Add(loop);
        }
        return loops;
    }

    /// <summary>
    /// The edges of the face's loops, each once, in loop order.
    /// </summary>
    private ICollection<IForeignEdge> GetEdges()
    {
        var edges = new List<IForeignEdge>();
        foreach (IForeignLoop loop in GetLoops())
        {
            foreach (IForeignEdge edge in loop.Edges)
            {
                if (!edges.Contains(edge)) edges.Add(edge);
            }
        }
        return edges;
    }

    private unsafe bool GetIsReversed()
    {
        return m_face->m_bRev;
    }
}
