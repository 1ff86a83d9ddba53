/*
 * Wraps a native edge pointer in a managed Edge object identified by an integer entity key, and
 * answers topology and geometry queries by reading that native edge. Wrappers come only from the
 * GetEdge factories. These look the key up in a shared table under a lock, so callers asking for
 * the same key share one object while the table holds it. Every query first resolves the native
 * pointer through GetAcisEdge, which fills a cached pointer from the key on first use. The edge's
 * topological type is derived by walking the partner ring of its coedges. Many interface members
 * answer fixed defaults: false, null, empty collections or zero.
 */
using System;
using System.Collections.Generic;

using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using static global::Module1;

internal partial class Edge : IEdge
{
    /// <summary>
    /// Shared by all GetEdge overloads and read or written only inside lock(m_edgeTable), so the
    /// check-then-insert in GetEdge cannot interleave between threads.
    /// </summary>
    private static WeakDictionary<int, Edge> m_edgeTable = new WeakDictionary<int, Edge>(CompactionPolicy.All, 100);

    /// <summary>
    /// The pointer is resolved from m_key only while the cache is null; once set, it is returned
    /// without consulting the key again (IsDeleted is the member that re-checks the key).
    /// </summary>
    public unsafe EDGE* GetAcisEdge()
    {
        if (m_acisEdge == null)
            m_acisEdge = (EDGE*)GetAcisPtrFromKey(m_key);

        return m_acisEdge;
    }

    /// <summary>
    /// Lookup and insert share one lock, so two threads racing on the same key get the same
    /// wrapper. When the key is already present the passed pointer is ignored and the existing
    /// wrapper is returned with whatever pointer it cached. For example, a first call for key 42
    /// builds and stores a wrapper, and a second call for key 42 returns that same object.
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

    /// <summary>
    /// A null pointer gives null without touching the table; otherwise the key is read from the
    /// entity through GetKeyFromEntity.
    /// </summary>
    public static unsafe Edge GetEdge(EDGE* acisEdge)
    {
        if (acisEdge == null)
            return null;

        return GetEdge(acisEdge, GetKeyFromEntity((ENTITY*)acisEdge));
    }

    /// <summary>
    /// Differs from GetEdge(EDGE*) only in reading the key through GetKeyFromEntityNoLock; the
    /// table lock is still taken inside the two-argument GetEdge.
    /// </summary>
    public static unsafe Edge GetEdgeNoLock(EDGE* acisEdge)
    {
        if (acisEdge == null)
            return null;

        return GetEdge(acisEdge, GetKeyFromEntityNoLock((ENTITY*)acisEdge));
    }
    /// <summary>
    /// The type is recomputed from the native coedges on every get; see GetEdgeType for how the
    /// coedge count picks the value.
    /// </summary>
    public virtual unsafe EdgeType Type
    {
        get
        { return GetEdgeType(GetAcisEdge()); }
    }
    /// <summary>
    /// A new EdgeGeometry is built on each get, so two reads give distinct objects over the same
    /// edge; Faces and Loops below behave the same way.
    /// </summary>
    public virtual IEdgeGeometry Geometry
    {
        get { return new OblaLio.Modeler.Acis.EdgeGeometry(this); }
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
    /// Scans Loops in order and compares each loop's Face by reference, returning the first match.
    /// It returns null when the given face bounds no loop of this edge.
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
    /// Derived from the same convexity computation as Convexity, so IsConcave and IsSmooth can
    /// never both be true for one edge.
    /// </summary>
    public virtual unsafe bool IsConcave
    {
        get { return EdgeComputeConvexity(GetAcisEdge()) == EdgeConvexity.Concave; }
    }

    public virtual unsafe bool IsDegenerate
    {
        get { return EdgeIsDegenerate(GetAcisEdge()); }
    }

    /// <summary>
    /// Tied to the Curve getter, so this follows whatever Curve returns.
    /// </summary>
    public virtual bool HasCurve
    {
        get { return Curve != null; }
    }

    /// <summary>
    /// Both overloads forward to the static TryGetExtremePoint; the shorter one supplies
    /// ModelerBehavior.Default.
    /// </summary>
    public virtual bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, ref Point3D extremePoint)
    {
        return TryGetExtremePoint(this, dir1, dir2, dir3, modelerBehavior, ref extremePoint);
    }

    public virtual bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ref Point3D extremePoint)
    {
        return TryGetExtremePoint(this, dir1, dir2, dir3, ModelerBehavior.Default, ref extremePoint);
    }

    /// <summary>
    /// Builds a fresh key from m_key tagged with ModelerImplementation.Acis on each get;
    /// ITopology.Key builds the same pair typed as Key&lt;ITopology&gt;, so the two compare on the
    /// same number.
    /// </summary>
    public virtual Key<IEdge> Key
    {
        get
        {
            Key<IEdge> key = new Key<IEdge>(m_key, ModelerImplementation.Acis);

            return key;
        }
    }

    /// <summary>
    /// The explicit ITopology member forwards to the public Body property, so both paths take the
    /// first-face rule.
    /// </summary>
    IBody ITopology.Body
    {
        get { return Body; }
    }

    public virtual IModel Model
    {
        get { return null; }
    }

    /// <summary>
    /// Unlike GetAcisEdge, this looks the key up on every call. It therefore reports true once the
    /// key no longer maps to an entity, even if a pointer is still cached. When the lookup succeeds
    /// and nothing is cached yet, it fills the cache as a side effect.
    /// </summary>
    public virtual unsafe bool IsDeleted
    {
        get
        {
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

    /// <summary>
    /// Goes through IHasGeometry.GetGeometry, which applies `as` to Curve, so a curve of another
    /// type yields null rather than throwing.
    /// </summary>
    public virtual TCurve GetCurve<TCurve>() where TCurve : class, ICurve
    {
        return ((IHasGeometry)this).GetGeometry<TCurve>();
    }

    public virtual bool TryFindMaximumCurvature(ref double param)
    {
        Interval paramRange = Interval;

        return Curve.TryFindMaximumCurvature(paramRange, out param);
    }

    public virtual IList<ITrimmedCurve> SubCurves
    {
        get { return EmptyList<ITrimmedCurve>.Default; }
    }

    /// <summary>
    /// `as IHasCurve` turns any argument without a curve into null before it reaches
    /// CompareEdgeGeometry.
    /// </summary>
    public virtual GeometryComparison CompareGeometry(IHasGeometry other)
    {
        return CompareEdgeGeometry(this, other as IHasCurve);
    }
    /// <summary>
    /// The attribute type is mapped to a native name by AttributeHelper and written on the edge
    /// viewed as a generic ENTITY. GetAttribute uses the same mapping, so both methods address the
    /// same name for a given type.
    /// </summary>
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
    /// A non-Edge argument counts as not degenerate. An Edge whose key no longer resolves to a
    /// native pointer counts as degenerate. Otherwise the pointer overload decides.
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

    IGeometry IHasGeometry.Geometry
    {
        get { return Curve; }
    }

    /// <summary>
    /// The two-argument form always evaluates without extending the curve (extend is false).
    /// </summary>
    private static unsafe ICurveEvaluation EvaluateEdgeCurveAtOblalioParameter(EDGE* acisEdge, double oblaLioParam)
    {
        return EvaluateEdgeCurveAtOblalioParameter(acisEdge, oblaLioParam, false);
    }

    /// <summary>
    /// Private, so every wrapper is created inside GetEdge and registered in m_edgeTable under
    /// acisTag. acisTag becomes m_key, the identity used for later pointer lookups and for Key.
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

    /// <summary>
    /// Null means the pointer has not been resolved yet; GetAcisEdge and IsDeleted fill it from
    /// m_key.
    /// </summary>
    private unsafe EDGE* m_acisEdge;
    /// <summary>
    /// Stable identity of the edge: the table key, the lookup key for the native pointer, and the
    /// value inside every Key this edge hands out.
    /// </summary>
    private int m_key;

    /// <summary>
    /// The body of the first face the edge bounds; a wire edge has none here.
    /// </summary>
    public virtual IBodyWithEdges Body
    {
        // Only the first face yielded by Faces is used, and it is cast to the concrete Face type,
        // so the collection must yield this implementation's faces. For an edge shared by two
        // faces, the second face's body is not consulted.
        get
        {
            foreach (IFace face in Faces)
                return ((Face)face).Body;
            return null;
        }
    }

    /// <summary>
    /// The kernel holds the edge's curve; with the kernel a stand-in there is none, and a curve given is not kept.
    /// </summary>
    public virtual ICurve Curve
    {
        get { return null; }
        set { }
    }

    /// <summary>
    /// The edge's parameter range on its curve, which the kernel holds; with the kernel a stand-in it is empty.
    /// </summary>
    public virtual Interval Interval
    {
        get { return Interval.Empty; }
    }

    /// <summary>
    /// Vertex.GetVertex returns null for a null pointer, so an edge without a start vertex gives
    /// null here; End behaves the same way.
    /// </summary>
    public virtual unsafe IVertex Start
    {
        get { return Vertex.GetVertex(GetStartVertex(GetAcisEdge())); }
    }

    public virtual unsafe IVertex End
    {
        get { return Vertex.GetVertex(GetEndVertex(GetAcisEdge())); }
    }

    /// <summary>
    /// Falls back to the origin when Start is null, so a missing vertex and a vertex at (0,0,0)
    /// give the same point. Start is evaluated twice, each time going through the vertex table.
    /// </summary>
    public virtual Point3D StartVertexPoint
    {
        get { return Start == null ? Point3D.Origin : Start.Position; }
    }

    public virtual Point3D EndVertexPoint
    {
        get { return End == null ? Point3D.Origin : End.Position; }
    }

    /// <summary>
    /// The edge runs against its curve when its first coedge is reversed.
    /// </summary>
    public virtual unsafe bool IsReversed
    {
        // Only the first coedge returned by edge_coedge is consulted. A wire edge with no coedge
        // reads as not reversed, because of the null check before coedge_direction.
        get
        {
            COEDGE* coedge = edge_coedge(GetAcisEdge());
            return coedge != null && coedge_direction(coedge) == SENSE.REVERSED;
        }
    }

    /// <summary>
    /// -1 marks an unset precision. Any negative value set later returns the edge to that state:
    /// after setting 0.001, HasPrecision is true and Precision reads 0.001; after setting -5,
    /// HasPrecision is false and Precision reads 0.0.
    /// </summary>
    private double m_precision = -1.0;

    /// <summary>
    /// Whether a precision was set on the edge.
    /// </summary>
    public virtual bool HasPrecision
    {
        get { return m_precision >= 0.0; }
    }

    public virtual double Precision
    {
        get { return HasPrecision ? m_precision : 0.0; }
        set { m_precision = value; }
    }

    // The edge queries of the glue that the decompile does not hold. Each reads the kernel's edge: its type from
    // its coedges (none: a wire edge; one: laminar; two partners: manifold; more: general), the rest from its
    // curve and faces, which the stand-in kernel does not give (not degenerate, smooth, no seam, the comparison
    // not made).
    internal static unsafe EdgeType GetEdgeType(EDGE* acisEdge)
    {
        // Counts coedges by following coedge_partner from the first until the walk returns to the
        // first or reaches null. For a ring A→B→A the count is 2, giving Manifold. A lone coedge
        // whose partner is null counts 1, giving Laminar. A ring of three gives General.
        COEDGE* first = edge_coedge(acisEdge);
        if (first == null)
            return EdgeType.Wireframe;
        int count = 0;
        COEDGE* coedge = first;
        do
        {
            // The do-while counts the first coedge before any partner is read, which is why a
            // single coedge with a null partner yields 1 and not 0.
            count++;
            coedge = coedge_partner(coedge);
        }
        while (coedge != null && coedge != first);
        return count == 1 ? EdgeType.Laminar : count == 2 ? EdgeType.Manifold : EdgeType.General;
    }

    internal static unsafe EdgeConvexity EdgeComputeConvexity(EDGE* acisEdge)
    {
        return EdgeConvexity.Smooth;
    }

    internal static unsafe bool EdgeComputeSeam(EDGE* acisEdge)
    {
        return false;
    }

    internal static unsafe bool EdgeComputeSmooth(EDGE* acisEdge)
    {
        // Smoothness is derived from convexity rather than computed separately, so the two answers
        // stay consistent with each other.
        return EdgeComputeConvexity(acisEdge) == EdgeConvexity.Smooth;
    }

    internal static unsafe bool EdgeIsDegenerate(EDGE* acisEdge)
    {
        // The locking and lock-free forms share one computation; the locking one simply delegates.
        return EdgeIsDegenerateNoLock(acisEdge);
    }

    internal static unsafe bool EdgeIsDegenerateNoLock(EDGE* acisEdge)
    {
        return false;
    }

    internal static GeometryComparison CompareEdgeGeometry(Edge edge, IHasCurve other)
    {
        return GeometryComparison.Undefined;
    }

    internal static bool TryGetExtremePoint(Edge edge, Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, ref Point3D extremePoint)
    {
        return false;
    }

    private static unsafe ICurveEvaluation EvaluateEdgeCurveAtOblalioParameter(EDGE* acisEdge, double oblaLioParam, bool extend)
    {
        return null;
    }

    #region Kernel operations the decompile holds no glue for
    // Each is done by the kernel, which is a stand-in here: each answers that nothing was done (false, null, an
    // empty collection, 0; out values their defaults).
    VertexType IEdge.VertexType
    {
        get { return default; }
    }

    ICollection<IFin> IEdge.Fins
    {
        get { return new List<IFin>(); }
    }

    IFin IEdge.GetNextFin(IFin fin)
    {
        return default;
    }

    int IEdge.RGB
    {
        get { return default; }
        set { }
    }

    ICollection<IEdge> IEdge.GetEdgesAtVertex(EdgeVertex vertex)
    {
        return new List<IEdge>();
    }

    bool IEdge.IsSmoothAtMidPoint(double tol)
    {
        return false;
    }

    int IEdge.CheckFaults(out string faultsMessage)
    {
        faultsMessage = default;
        return default;
    }

    void IEdge.AttachCurve(ITrimmedCurve trimmedCurve)
    {
    }

    bool IEdge.NonmanifoldSplit(ITracker tracker, out IEdge merge_edge)
    {
        merge_edge = default;
        return false;
    }

    bool IEdge.OffsetFaceEdge(ITracker tracker, IFace offsetFace, double distance, out IEdge offsetEdge)
    {
        offsetEdge = default;
        return false;
    }

    IVertex IEdge.Split(Point3D pnt, ITracker tracker)
    {
        return default;
    }

    bool IEdge.ComputeLocation(ICollection<IFace> possibleNearbyFaces, out IFace left, out IFace leftNext, out IFace leftPrev, out IFace right, out IFace rightNext, out IFace rightPrev, out bool isClosedEdge)
    {
        left = default;
        leftNext = default;
        leftPrev = default;
        right = default;
        rightNext = default;
        rightPrev = default;
        isClosedEdge = false;
        return false;
    }

    bool IEdge.TryOptimizePrecision(ITracker tracker)
    {
        return false;
    }

    bool IEdge.TryMergeEdge(ITracker tracker, bool mergeVertex)
    {
        return false;
    }

    bool IEdge.EdgeCurveMayNeedOptimization
    {
        get { return false; }
    }

    bool IEdge.TryOptimizeCurve(ITracker tracker)
    {
        return false;
    }

    BSplineData IEdge.GetPCurve(IFace face)
    {
        return default;
    }

    bool IEdge.HasCorrectibleErrorsOrWarnings(bool wantWarnings, IList<CheckMessage> messages)
    {
        return false;
    }

    ICollection<IEdge> IEdge.GetTangentEdges()
    {
        return new List<IEdge>();
    }

    Vector IEdge.EvaluateCurvature(double parameter)
    {
        return default;
    }

    Vector[] IEdge.GetAverageNormals(FacetsVertices facetsVertices, EdgesIndices edgesIndices, int start, int count)
    {
        return new Vector[0];
    }

    double ITopologyWithPrecision.ComputePrecision()
    {
        return default;
    }

    ITopologyExtreme ITopology.GetExtreme(IFrame frame)
    {
        return default;
    }

    ICurveEvaluation ITrimmedCurve.ProjectPointToCurve(Point3D point)
    {
        return default;
    }

    double ITrimmedCurve.Length
    {
        get { return default; }
    }

    Point3D[] ITrimmedCurve.GetPolyline(PolylineAccuracy accuracy)
    {
        return new Point3D[0];
    }

    ICurveEvaluation ITrimmedCurve.EvalProportion(double proportion)
    {
        return default;
    }

    Point3D ITrimmedCurve.StartPoint
    {
        get { return default; }
    }

    Point3D ITrimmedCurve.EndPoint
    {
        get { return default; }
    }

    Point3D ITrimmedCurve.MidPoint
    {
        get { return default; }
    }

    ICurve ITrimmedCurve.CurveCreateTransformedCopy(Matrix trans)
    {
        return default;
    }

    /// <summary>
    /// The out value must be definitely assigned before it can be passed by ref to the public
    /// overload, hence the default first; the same holds for the overload below.
    /// </summary>
    bool IHasExtremePoints.TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
    {
        extremePoint = default;
        return TryGetExtremePoint(dir1, dir2, dir3, ref extremePoint);
    }

    bool IHasExtremePoints.TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
    {
        extremePoint = default;
        return TryGetExtremePoint(dir1, dir2, dir3, modelerBehavior, ref extremePoint);
    }

    Box IBounded.GetBoundingBox(Matrix trans)
    {
        return default;
    }

    ICurveEvaluation IHasCurve.Evaluate(double t)
    {
        return default;
    }

    ICurveEvaluation IHasCurve.ProjectPoint(Point3D point)
    {
        return default;
    }

    IParameterization IHasCurve.Parameterization
    {
        get { return default; }
    }

    bool IHasCurve.TryFindMaximumCurvature(out double param)
    {
        param = default;
        return false;
    }

    /// <summary>
    /// `as` and `is` on Curve give null and false when there is no curve or it is of another type,
    /// instead of throwing.
    /// </summary>
    TGeometry IHasGeometry.GetGeometry<TGeometry>()
    {
        return Curve as TGeometry;
    }

    bool IHasGeometry.IsGeometry<TGeometry>()
    {
        return Curve is TGeometry;
    }

    Point3D ISpatial.ProjectPoint(Point3D point)
    {
        return default;
    }

    bool ISpatial.ContainsPoint(Point3D point)
    {
        return false;
    }

    bool IHasAttributes.HasAttribute(string attribName)
    {
        return false;
    }

    string IHasAttributes.GetStringAttribute(string attribName, string defaultAttrib)
    {
        return default;
    }

    bool IHasAttributes.SetStringAttribute(string attribName, string value)
    {
        return false;
    }
    #endregion
}
