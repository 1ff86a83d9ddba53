using System;
using System.Collections.Generic;

using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using static global::Module1;

internal partial class Edge : IEdge
{
    private static WeakDictionary<int, Edge> m_edgeTable = new WeakDictionary<int, Edge>(CompactionPolicy.All, 100);

    /// <summary>
    /// Resolved once from the key and cached; later deletion is detected only through IsDeleted.
    /// </summary>
    public unsafe EDGE* GetAcisEdge()
    {
        if (m_acisEdge == null)
            m_acisEdge = (EDGE*)GetAcisPtrFromKey(m_key);

        return m_acisEdge;
    }

    /// <summary>
    /// Same rule as faces: the table lock ensures a single Edge wrapper per key, and a pointer
    /// given for an existing key is ignored.
    /// </summary>
    public static unsafe Edge GetEdge(EDGE* acisEdge, int key)
    {
        Edge edge = null;
        lock (m_edgeTable)
        {
            edge = null;
            if (!m_edgeTable.TryGetValue(key, out edge))
            {
                edge = new Edge(acisEdge, key);
                m_edgeTable[key] = edge;
            }
            return edge;
        }
    }

    public static unsafe Edge GetEdge(EDGE* acisEdge)
    {
        if (acisEdge == null)
            return null;

        return GetEdge(acisEdge, GetKeyFromEntity((ENTITY*)acisEdge));
    }

    public static unsafe Edge GetEdgeNoLock(EDGE* acisEdge)
    {
        if (acisEdge == null)
            return null;

        return GetEdge(acisEdge, GetKeyFromEntityNoLock((ENTITY*)acisEdge));
    }
    public virtual unsafe EdgeType Type
    {
        get
        { return GetEdgeType(GetAcisEdge()); }
    }
    public virtual IEdgeGeometry Geometry
    {
        get { return new EdgeGeometry(this); }
    }

    public virtual ICollection<IFace> Faces
    {
        get
        {
            return new EdgeFaces(this);
        }
    }

    public virtual ICollection<ILoop> Loops
    {
        get
        {
            return new EdgeLoops(this);
        }
    }

    /// <summary>
    /// Loops are compared with the face by reference, so this relies on the one-wrapper-per-key
    /// cache returning the same IFace instance.
    /// </summary>
    public virtual ILoop GetLoop(IFace face)
    {
        if (face == null)
            throw new ArgumentNullException("IEdge.GetLoop", "IFace face");

        foreach (ILoop loop in Loops)
        {
            if (loop.Face == face)
                return loop;
        }

        // Returns null when the edge does not bound the given face.
        return null;
    }

    public virtual ICollection<IFace> GetFacesAtVertex(EdgeVertex vertex)
    {
        return null;
    }

    public virtual unsafe EdgeConvexity Convexity
    {
        get { return EdgeComputeConvexity(GetAcisEdge()); }
    }

    public virtual unsafe bool IsSeam
    {
        get { return EdgeComputeSeam(GetAcisEdge()); }
    }

    public virtual unsafe bool IsSmooth
    {
        get { return EdgeComputeSmooth(GetAcisEdge()); }
    }

    /// <summary>
    /// Recomputes convexity from the kernel on every call rather than reading a stored value.
    /// </summary>
    public virtual unsafe bool IsConcave
    {
        get { return EdgeComputeConvexity(GetAcisEdge()) == EdgeConvexity.Concave; }
    }

    public virtual unsafe bool IsDegenerate
    {
        get { return EdgeIsDegenerate(GetAcisEdge()); }
    }

    public virtual bool HasCurve
    {
        get { return Curve != null; }
    }

    public virtual bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, ref Point3D extremePoint)
    {
        return TryGetExtremePoint(this, dir1, dir2, dir3, modelerBehavior, ref extremePoint);
    }

    public virtual bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ref Point3D extremePoint)
    {
        return TryGetExtremePoint(this, dir1, dir2, dir3, ModelerBehavior.Default, ref extremePoint);
    }

    public virtual Key<IEdge> Key
    {
        get
        {
            Key<IEdge> key = new Key<IEdge>(m_key, ModelerImplementation.Acis);

            return key;
        }
    }

    IBody ITopology.Body
    {
        get { return Body; }
    }

    public virtual IModel Model
    {
        get { return null; }
    }

    public virtual unsafe bool IsDeleted
    {
        get
        {
            // Looks the key up again on every call, so it reflects deletion even when a pointer is
            // already cached.
            EDGE* edge = (EDGE*)GetAcisPtrFromKey(m_key);

            if (edge == null)
                return true;

            if (m_acisEdge == null)
                m_acisEdge = edge;

            return false;
        }
    }

    Key<ITopology> ITopology.Key
    {
        get
        {
            Key<ITopology> key = new Key<ITopology>(m_key, ModelerImplementation.Acis);

            return key;
        }
    }

    public virtual TCurve GetCurve<TCurve>() where TCurve : class, ICurve
    {
        return this.GetGeometry<TCurve>();
    }

    public virtual bool TryFindMaximumCurvature(ref double param)
    {
        // Searches only within this edge's parameter interval, not over the whole underlying
        // curve.
        Interval paramRange = Interval;

        return Curve.TryFindMaximumCurvature(paramRange, out param);
    }

    public virtual IList<ITrimmedCurve> SubCurves
    {
        get { return EmptyList<ITrimmedCurve>.Default; }
    }

    public virtual GeometryComparison CompareGeometry(IHasGeometry other)
    {
        return CompareEdgeGeometry(this, other as IHasCurve);
    }
    public virtual unsafe void SetAttribute(AttributeType type, string value)
    {
        EDGE* edge = GetAcisEdge();
        sbyte* attributeName = AttributeHelper.GetAttributeName(type);

        AttributeHelper.SetAttribute((ENTITY*)edge, attributeName, value);
    }

    public virtual unsafe string GetAttribute(AttributeType type)
    {
        EDGE* edge = GetAcisEdge();
        sbyte* attributeName = AttributeHelper.GetAttributeName(type);
        return AttributeHelper.GetAttribute((ENTITY*)edge, attributeName);
    }

    public virtual unsafe void RemoveAttributes(Traversal traversal)
    {
        EDGE* edge = GetAcisEdge();
        AttributeHelper.RemoveAttributes((ENTITY*)edge);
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
    /// Any object that is not an ACIS Edge counts as not degenerate, while an Edge whose kernel
    /// entity cannot be resolved counts as degenerate.
    /// </summary>
    internal static unsafe bool EdgeIsDegenerateNoLock(IHasGeometry hasGeom)
    {
        Edge edge = hasGeom as Edge;

        if (edge == null)
            return false;

        EDGE* acisEdge = edge.GetAcisEdge();

        if (acisEdge == null)
            return true;

        return EdgeIsDegenerateNoLock(acisEdge);
    }

    IGeometry IBoundedGeometry.Geometry
    {
        get { return Curve; }
    }

    private static unsafe ICurveEvaluation EvaluateEdgeCurveAtOblalioParameter(EDGE* acisEdge, double oblaLioParam)
    {
        return EvaluateEdgeCurveAtOblalioParameter(acisEdge, oblaLioParam, false);
    }

    /// <summary>
    /// The key is the entity tag used to look up the kernel pointer again after the cached pointer
    /// is cleared.
    /// </summary>
    private unsafe Edge(EDGE* acisEdge, int acisTag)
    {
        m_acisEdge = acisEdge;
        m_key = acisTag;
    }

    private unsafe void SetAcisEdge(EDGE* acisEdge)
    {
        m_acisEdge = acisEdge;
    }

    private unsafe EDGE* m_acisEdge;
    private int m_key;
}
