/*
 * Wraps a native vertex pointer in a managed Vertex, one wrapper per entity key, obtained through
 * the locked shared table in GetVertex. The position is read by passing a three-double buffer to
 * GetVertexPosition on the lazily resolved pointer. Extreme-point queries return that position
 * whatever the directions. Static helpers gather the edges at a vertex into a caller's native list
 * and test an entity for non-manifold vertices.
 */
using System;
using System.Collections.Generic;

using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using static global::Module1;

internal partial class Vertex : IVertex
{
    /// <summary>
    /// Shared by all GetVertex overloads and used only under a lock on itself.
    /// </summary>
    private static WeakDictionary<int, Vertex> m_vertexTable = new WeakDictionary<int, Vertex>(CompactionPolicy.All, 100);

    /// <summary>
    /// Resolves the pointer from m_key only while the cache is null; IsDeleted is the member that
    /// re-checks the key each time.
    /// </summary>
    public unsafe VERTEX* GetAcisVertex()
    {
        if (m_acisVertex == null)
            m_acisVertex = (VERTEX*)GetAcisPtrFromKey(m_key);

        return m_acisVertex;
    }

    /// <summary>
    /// One lock covers lookup and insert, so a key maps to a single wrapper across threads; for a
    /// known key the pointer argument is ignored.
    /// </summary>
    public static unsafe Vertex GetVertex(VERTEX* acisVertex, int key)
    {
        Vertex vertex = null;
        lock (m_vertexTable)
        {
            vertex = null;
            if (!m_vertexTable.TryGetValue(key, out vertex))
            {
                vertex = new Vertex(acisVertex, key);
                m_vertexTable[key] = vertex;
            }
            return vertex;
        }
    }

    public static unsafe Vertex GetVertex(VERTEX* acisVertex)
    {
        if (acisVertex == null)
            return null;

        return GetVertex(acisVertex, GetKeyFromEntity((ENTITY*)acisVertex));
    }

    /// <summary>
    /// Reads the key through GetKeyFromEntityNoLock; the table lock is still taken in the
    /// two-argument GetVertex.
    /// </summary>
    public static unsafe Vertex GetVertexNoLock(VERTEX* acisVertex)
    {
        if (acisVertex == null)
            return null;

        return GetVertex(acisVertex, GetKeyFromEntityNoLock((ENTITY*)acisVertex));
    }

    // Methods used internally

    public static unsafe void GetEdgeLeaders(VERTEX* acisVertex, ENTITY_LIST* edgeList /* OUT*/)
    {
        EDGE* edge;
        int n = 0;

        edge = GetNthOfVertex(acisVertex, 0);
        if (edge != null)
        {
            do
            {
                ListAddEntity(edgeList, (ENTITY*)edge, 1);
                n++;
                edge = GetNthOfVertex(acisVertex, n);
            } while (edge != null);
        }
    }

    /// <summary>
    /// Any positive count gives true; zero or a negative count gives false.
    /// </summary>
    public static unsafe bool EntityHasNonManifoldVertex(ENTITY* acisEntity)
    {
        return EntityCountNonManifoldVertex(acisEntity) > 0 ? true : false;
    }

    public virtual IVertexGeometry Geometry
    {
        get { return new VertexGeometry(this); }
    }

    Key<IVertex> IVertex.Key
    {
        get
        {
            Key<IVertex> key = new Key<IVertex>(m_key, ModelerImplementation.Acis);

            return key;
        }
    }

    /// <summary>
    /// A vertex is a single point, so its position is its extreme point in any direction. The
    /// result is true whatever the direction and behaviour arguments are.
    /// </summary>
    public virtual bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
    {
        Point3D pos = GetPosition();
        extremePoint = pos;
        return true;
    }

    public virtual bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
    {
        Point3D pos = GetPosition();
        extremePoint = pos;
        return true;
    }

    /// <summary>
    /// The cast to IVertex reaches the explicit IVertex.Body below, not this property, so there is
    /// no recursion.
    /// </summary>
    public virtual IBody Body
    {
        get { return ((IVertex)this).Body; }
    }

    public virtual ITopologyExtreme GetExtreme(IFrame frame)
    {
        throw new NotImplementedException();
    }

    public virtual IModel Model
    {
        get { return null; }
    }

    /// <summary>
    /// Re-resolves m_key every call and reports true once it no longer maps to an entity; on
    /// success it fills an empty pointer cache.
    /// </summary>
    public virtual unsafe bool IsDeleted
    {
        get
        {
            VERTEX* vert = (VERTEX*)GetAcisPtrFromKey(m_key);

            if (vert == null)
                return true;

            if (m_acisVertex == null)
                m_acisVertex = vert;

            return false;
        }
    }

    public virtual Key<ITopology> Key
    {
        get
        {
            Key<ITopology> key = new Key<ITopology>(m_key, ModelerImplementation.Acis);

            return key;
        }
    }

    public virtual Box GetBoundingBox(Matrix trans)
    {
        throw new NotImplementedException();
    }

    public virtual Point3D ProjectPoint(Point3D point)
    {
        throw new NotImplementedException();
    }

    public virtual string DebugToString()
    {
        return AcisModeler.PrintEntity(this);
    }

    public virtual void DebugWrite()
    {
        Debug.WriteLine(DebugToString());
    }

    /// <summary>
    /// Private, so every vertex wrapper is made and registered inside GetVertex.
    /// </summary>
    private unsafe Vertex(VERTEX* acisVertex, int acisTag)
    {
        m_acisVertex = acisVertex;
        m_key = acisTag;
    }

    private unsafe VERTEX* m_acisVertex;
    private int m_key;

    #region Kernel operations the decompile holds no glue for
    // Each is done by the kernel, which is a stand-in here: each answers that nothing was done (false, null, an
    // empty collection, 0; out values their defaults).
    /// <summary>
    /// The body of the first edge at the vertex.
    /// </summary>
    IBodyWithVertices IVertex.Body
    {
        // Only the first edge's body is used. `as` gives null when that body is not an
        // IBodyWithVertices, and an empty Edges collection also gives null.
        get
        {
            foreach (IEdge edge in ((IVertex)this).Edges)
                return edge.Body as IBodyWithVertices;
            return null;
        }
    }

    Point3D IVertex.Position
    {
        get { return GetPosition(); }
    }

    /// <summary>
    /// The vertex's point, which the kernel holds (the origin when it gives none).
    /// </summary>
    private unsafe Point3D GetPosition()
    {
        // The buffer is zeroed first so that any coordinate GetVertexPosition leaves unwritten
        // reads as 0. stackalloc keeps the buffer off the heap for the duration of the call.
        double* xyz = stackalloc double[3];
        xyz[0] = xyz[1] = xyz[2] = 0.0;
        GetVertexPosition(GetAcisVertex(), xyz);
        return new Point3D(xyz[0], xyz[1], xyz[2]);
    }

    double IVertex.Precision
    {
        get { return default; }
        set { }
    }

    ICollection<IEdge> IVertex.Edges
    {
        get { return new List<IEdge>(); }
    }

    ICollection<IFace> IVertex.Faces
    {
        get { return new List<IFace>(); }
    }

    Vector IVertex.GetAverageNormal()
    {
        return default;
    }

    double ITopologyWithPrecision.Precision
    {
        get { return default; }
    }

    double ITopologyWithPrecision.ComputePrecision()
    {
        return default;
    }

    bool ITopologyWithPrecision.HasPrecision
    {
        get { return false; }
    }

    bool ISpatial.ContainsPoint(Point3D point)
    {
        return false;
    }
    #endregion
}
