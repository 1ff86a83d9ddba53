/*
 * Wraps native Brep vertex pointers so that each pointer yields one shared RhinoVertex, cached in
 * a WeakDictionary keyed by the pointer address under a Monitor lock. Because repeat lookups
 * return the cached object, Equals can rely on reference equality. SCEdge and SCVertex pair an
 * edge reference or a copied point with an integer index, matching edges by reference and points
 * by distance within a tolerance.
 */
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Collections;
using System;
using System.Threading;

internal partial class RhinoVertex : RhinoTopology, OblaLio.Modeler.IForeignVertex
{
    private unsafe ON_Brep* m_brep;
    private unsafe ON_BrepVertex* m_vtx;

    public static unsafe RhinoVertex GetVertex(ON_Brep* brep, ON_BrepVertex* vtx)
    {
        RhinoVertex vertex = null;
        // A null vertex pointer returns null before the lock is taken.
        if (vtx == null) return null;
        Monitor.Enter(m_vertexTable);
        IntPtr key;
        try
        {
            vertex = null;
            // Only the vertex address forms the key, so the brep argument is not part of the
            // lookup; the assert checks that a cached wrapper came from the same brep.
            key = (IntPtr)vtx;
            if (m_vertexTable.TryGetValue(key, out vertex) == false)
            {
                vertex = new RhinoVertex(brep, vtx);
                m_vertexTable[key] = vertex;
            }
            else
            {
                OblaLio.Debug.Assert(brep == vertex.m_brep);
            }
        }
        finally
        {
            Monitor.Exit(m_vertexTable);
        }
        return vertex;
    }

    private static WeakDictionary<IntPtr, RhinoVertex> m_vertexTable = new WeakDictionary<IntPtr, RhinoVertex>(CompactionPolicy.Explicit, 100);

    public virtual bool Equals(IForeignVertex other)
    {
        // Reference equality holds because GetVertex hands out one wrapper per cached pointer.
        return this == other;
    }
}

internal class SCEdge
{
    int edgeCurveIndex;
    IEdge edge;

    public SCEdge(IEdge inEdge, int inEdgeCurveIndex)
    {
        edge = inEdge;
        edgeCurveIndex = inEdgeCurveIndex;
    }

    public bool MatchEdge(IEdge inEdge)
    {
        return inEdge == edge;
    }

    public int Index()
    {
        return edgeCurveIndex;
    }
}

/// <summary>
/// A point the writer has numbered (as SCEdge numbers edges); named apart from the glue's own Vertex.
/// </summary>
internal class SCVertex
{
    private double x;
    private double y;
    private double z;
    private int index;

    public SCVertex(ON_3dPoint point, int inIndex)
    {
        x = point.x;
        y = point.y;
        z = point.z;
        index = inIndex;
    }

    /// <summary>
    /// True when the point lies within the tolerance of this one (distance between them).
    /// </summary>
    public bool MatchVertex(ON_3dPoint point, double tolerance)
    {
        double dx = point.x - x;
        double dy = point.y - y;
        double dz = point.z - z;
        // Compares squared distances to avoid a square root, e.g. offset (3,4,0) with tolerance 5
        // gives 25 <= 25, a match.
        return dx * dx + dy * dy + dz * dz <= tolerance * tolerance;
    }

    public int Index() { return index; }
}
