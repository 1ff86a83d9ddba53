using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

/// <summary>
/// The native side of RhinoBody: the brep it reads, its one lump, and its faces, edges and vertices
/// read from the brep's component arrays (the openNURBS toolkit is a stand-in here: stubs/OpenNURBS).
/// The geometry maps start empty: a curve or surface the reader has not converted reads as none.
/// </summary>
partial class RhinoBody
{
    private unsafe RhinoBody(ON_Brep* brep, double scale, bool improveGeometry, double precision, bool useParasolidModeler)
    {
        m_brep = brep;
        m_scale = scale;
        m_improveGeometry = improveGeometry;
        m_precision = precision;
        m_bUseParasolidModeler = useParasolidModeler;
        m_curve2dIndexMapCurve = new Dictionary<int, ITrimmedCurve>();
        m_curve3dIndexMapCurve = new Dictionary<int, ITrimmedCurve>();
        m_surfaceIndexMapSurface = new Dictionary<int, ISurface>();
        // A brep is one lump with one shell (RhinoLump makes the shell).
        m_lumps = new List<RhinoLump> { new RhinoLump(this) };
    }

    /// <summary>
    /// A body met first through one of its parts: no scaling (1), no geometry improvement, the
    /// program's length accuracy and the default modeler.
    /// </summary>
    private unsafe RhinoBody(ON_Brep* brep)
        : this(brep, 1.0, false, Accuracy.LengthAccuracy, false)
    {
    }

    /// <summary>
    /// The brep belongs to the model the reader holds, so nothing native is freed here: the body
    /// only lets go of it and of the geometry it converted.
    /// </summary>
    private unsafe void onFinalize()
    {
        m_brep = null;
        m_curve2dIndexMapCurve?.Clear();
        m_curve3dIndexMapCurve?.Clear();
        m_surfaceIndexMapSurface?.Clear();
    }


    public virtual unsafe ICollection<IForeignFace> Faces
    {
        get
        {
            var faces = new List<IForeignFace>();
            if (m_brep == null) return faces;
            for (int i = 0; i < m_brep->m_F.Count(); ++i)
                faces.Add(RhinoFace.GetFace(m_brep->m_F.At(i)));
            return faces;
        }
    }

    public virtual unsafe ICollection<IForeignEdge> Edges
    {
        get
        {
            var edges = new List<IForeignEdge>();
            if (m_brep == null) return edges;
            for (int i = 0; i < m_brep->m_E.Count(); ++i)
                edges.Add(RhinoEdge.GetEdge(m_brep->m_E.At(i)));
            return edges;
        }
    }

    public virtual unsafe ICollection<IForeignVertex> Vertices
    {
        get
        {
            var vertices = new List<IForeignVertex>();
            if (m_brep == null) return vertices;
            for (int i = 0; i < m_brep->m_V.Count(); ++i)
                vertices.Add(RhinoVertex.GetVertex(m_brep, m_brep->m_V.At(i)));
            return vertices;
        }
    }
}
