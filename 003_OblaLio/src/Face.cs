/*
 * Wraps a native face pointer in a managed Face, one wrapper per entity key. Wrappers are handed
 * out by GetFace from a shared table guarded by a lock on itself. Queries resolve the native
 * pointer lazily through GetAcisFace, and Body climbs from the face through its shell and lump to
 * the owning body. A process-wide flag, filletInfoCached, records that some face has been given
 * fillet info. DecacheData reads and clears that flag atomically and only then walks the table to
 * drop cached fillet info. Static helpers build faces or bodies from a surface, supplying an empty
 * box when none is given.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using AcisBodyWrapper = OblaLio.Modeler.Acis.Body;
using static global::Module1;

internal partial class Face : IFace
{
    // Getters

    public unsafe FACE* GetAcisFace()
    {
        // Fills the cached pointer from m_key only when it is still null; later calls return the
        // cache unchanged.
        if (m_acisFace == null)
            m_acisFace = (FACE*)GetAcisPtrFromKey(m_key);

        return m_acisFace;
    }

    /// <summary>
    /// The table check and insert happen under one lock, so concurrent requests for one key yield
    /// one Face. If the key is already present, the pointer argument is ignored and the existing
    /// wrapper is returned.
    /// </summary>
    public static unsafe Face GetFace(FACE* acisFace, int key)
    {
        Face face = null;
        lock (m_faceTable)
        {
            face = null;
            if (!m_faceTable.TryGetValue(key, out face))
            {
                face = new Face(acisFace, key);
                m_faceTable[key] = face;
            }
            return face;
        }
    }

    /// <summary>
    /// Null in, null out; otherwise the entity's key selects or creates the wrapper through the
    /// two-argument overload.
    /// </summary>
    public static unsafe Face GetFace(FACE* acisFace)
    {
        if (acisFace == null)
            return null;

        return GetFace(acisFace, GetKeyFromEntity((ENTITY*)acisFace));
    }

    /// <summary>
    /// Reads the key with GetKeyFromEntityNoLock, but still enters the table lock inside GetFace.
    /// </summary>
    public static unsafe Face GetFaceNoLock(FACE* acisFace)
    {
        if (acisFace == null)
            return null;

        return GetFace(acisFace, GetKeyFromEntityNoLock((ENTITY*)acisFace));
    }

    /// <summary>
    /// Interlocked.Exchange reads the flag and resets it to 0 in one step. If two threads call at
    /// once, only the one that sees 1 walks the table. For example, with the flag at 1 the first
    /// call gets 1 back and walks, while a second call gets 0 and returns at once.
    /// </summary>
    public static void DecacheData()
    {
        if (Interlocked.Exchange(ref filletInfoCached, 0) != 0)
        {
            // The lock is held across the whole walk, so GetFace cannot insert into the table
            // while WalkLiveValues is being enumerated.
            lock (m_faceTable)
            foreach (Face face in m_faceTable.WalkLiveValues)
            {
                if (face.FilletInfo != null)
                {
                    // A user-defined-none marker is kept through decaching. The flag has still
                    // been cleared, though, so the next DecacheData skips the walk unless some
                    // FilletInfo is set again in between.
                    if (face.FilletInfo.IsUserDefinedNone)
                        continue; // don't flush the UDNone flag
                    // The assignment goes through the FilletInfo setter, which raises the flag
                    // only for non-null values, so clearing does not re-arm it.
                    face.FilletInfo = null;
                }
            }
        }
    }

    /// <summary>
    /// A null pointer gives a fixed placeholder text. Otherwise the result is "Face &lt;key&gt;
    /// (&lt;surface type&gt;)", e.g. "Face 17 (unknown)" for key 17 with the GetSurfaceTypeMessage
    /// below.
    /// </summary>
    public static unsafe string GetFaceString(FACE* face)
    {
        if (face == null)
            return " -- NULL -- ";

        return String.Format("Face {0} ({1})", GetKeyFromEntity((ENTITY*)face), GetSurfaceTypeMessage(face));
    }

    /// <summary>
    /// Each get builds a new wrapper over this face; Loops and Edges do the same, so holding one
    /// instance does not keep later reads in sync with it.
    /// </summary>
    public virtual IFaceGeometry Geometry
    {
        get { return new OblaLio.Modeler.Acis.FaceGeometry(this); }
    }

    public virtual ICollection<ILoop> Loops
    {
        get { return new OblaLio.Modeler.Acis.FaceLoops(this); }
    }

    public virtual ICollection<IEdge> Edges
    {
        get { return new OblaLio.Modeler.Acis.FaceEdges(this); }
    }

    public virtual bool HasOverlap(Matrix transform, IFace otherface)
    {
        throw new NotImplementedException("Face::HasOverlap" + " Not implemented for ACIS Face.");
    }

    public virtual bool NativeFillet
    {
        set
        {
        }
    }

    /// <summary>
    /// The laminar-edge search is delegated to FaceHelper with this face.
    /// </summary>
    public virtual ICollection<IEdge> GetLaminarEdges()
    {
        return FaceHelper.GetLaminarEdges(this);
    }

    /// <summary>
    /// Passing true makes CalculateMassProperties replace the caller's list with a new one, so
    /// after this call the list is non-null.
    /// </summary>
    public virtual unsafe Point3D GetCenterOfMass(ref IList<Pair<double, Direction>> principalMomentsAndAxes)
    {
        return CalculateMassProperties(GetAcisFace(), true, ref principalMomentsAndAxes);
    }
    /// <summary>
    /// The local list stays null, because false tells CalculateMassProperties not to produce
    /// principal data; only the centre is returned.
    /// </summary>
    public virtual unsafe Point3D GetCenterOfMass()
    {
        IList<Pair<double, Direction>> principalMomentsAndAxes = null;
        return CalculateMassProperties(GetAcisFace(), false, ref principalMomentsAndAxes);
    }

    /// <summary>
    /// Takes the largest EdgeHelper.PrecisionWithVertices over the face's edges, starting from 0.
    /// For edges giving 0.001, 0.005 and 0.002 the result is 0.005. A face with no edges, or with
    /// only non-positive values, gives 0.
    /// </summary>
    public virtual double GetEdgesVerticesPrecision()
    {
        double precision = 0;
        foreach (IEdge edge in ((IFace)this).Edges)
        {
            double edgePrecisWithVertices = EdgeHelper.PrecisionWithVertices(edge);
            if (edgePrecisWithVertices > precision)
                precision = edgePrecisWithVertices;
        }
        return precision;
    }

    /// <summary>
    /// Both overloads forward to the static TryGetExtremePoint; this one passes the caller's
    /// behaviour and the next passes ModelerBehavior.Default.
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
    /// Setting a non-null value raises the shared flag, which tells the next DecacheData that there
    /// is something to clear. Setting null leaves the flag as it is.
    /// </summary>
    public virtual IFilletInfo FilletInfo
    {
        get { return m_filletInfo; }

        set
        {
            if (value != null)
                Interlocked.Exchange(ref filletInfoCached, 1);
            m_filletInfo = value;
        }
    }

    /// <summary>
    /// The three-argument Split does not ignore slivers; it forwards false to the four-argument
    /// overload.
    /// </summary>
    public virtual bool Split(Point3D point, bool u_dir, ITracker tracker)
    {
        return Split(point, u_dir, tracker, false);
    }

    /// <summary>
    /// A fresh key is built from m_key on each get; ITopology.Key below carries the same number
    /// typed as Key&lt;ITopology&gt;.
    /// </summary>
    public virtual Key<IFace> Key
    {
        get
        {
            Key<IFace> key = new Key<IFace>(m_key, ModelerImplementation.Acis);

            return key;
        }

    }

    IBody ITopology.Body
    {
        get { return Body; }
    }

    public virtual IModel Model
    {
        get { throw new NotImplementedException("Obsolete function. Not implemented for ACIS."); }
    }

    /// <summary>
    /// Re-resolves m_key on every call, so it turns true as soon as the key stops mapping to an
    /// entity, even with a pointer cached. On success it also fills an empty cache.
    /// </summary>
    public virtual unsafe bool IsDeleted
    {
        get
        {
            FACE* face = (FACE*)GetAcisPtrFromKey(m_key);

            if (face == null)
                return true;

            if (m_acisFace == null)
                m_acisFace = face;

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
    /// Routed through IHasGeometry.GetGeometry, which applies `as` to Surface, so a surface of
    /// another type gives null.
    /// </summary>
    public virtual TSurface GetSurface<TSurface>() where TSurface : class, ISurface
    {
        return ((IHasGeometry)this).GetGeometry<TSurface>();
    }

    /// <summary>
    /// Concatenates the per-curve results in input order into a new list. A null answer from
    /// IntersectCurve is skipped, so that curve adds nothing. An empty input list gives an empty
    /// list, not null. The curves argument itself must not be null, since it is enumerated
    /// directly.
    /// </summary>
    public virtual ICollection<ISurfaceCurveIntPoint> IntersectCurves(IList<ITrimmedCurve> curves)
    {
        List<ISurfaceCurveIntPoint> csip = new List<ISurfaceCurveIntPoint>();

        foreach (ITrimmedCurve curve in curves)
        {
            ICollection<ISurfaceCurveIntPoint> inter_points = IntersectCurve(curve);
            if (inter_points != null)
            {
                foreach (ISurfaceCurveIntPoint p in inter_points)
                    csip.Add(p);
            }
        }

        return csip;
    }

    /// <summary>
    /// `as IHasSurface` passes null to CompareFaceGeometry for any argument that carries no
    /// surface.
    /// </summary>
    public virtual GeometryComparison CompareGeometry(IHasGeometry other)
    {
        return CompareFaceGeometry(this, other as IHasSurface);
    }

    /// <summary>
    /// Reads IsSingular through the IHasSurface view of Surface, so it needs a non-null Surface.
    /// </summary>
    public virtual UV<Bounds<bool>> IsSingular
    {
        get
        {
            return ((IHasSurface)Surface).IsSingular;
        }
    }

    /// <summary>
    /// The type is turned into a native attribute name by AttributeHelper, and the value is written
    /// on the face viewed as an ENTITY. GetAttribute reads through the same name mapping.
    /// </summary>
    public virtual unsafe void SetAttribute(AttributeType type, string value)
    {
        FACE* face = GetAcisFace();
        sbyte* attributeName = AttributeHelper.GetAttributeName(type);

        AttributeHelper.SetAttribute((ENTITY*)face, attributeName, value);
    }

    public virtual unsafe string GetAttribute(AttributeType type)
    {
        FACE* face = GetAcisFace();
        sbyte* attributeName = AttributeHelper.GetAttributeName(type);

        return AttributeHelper.GetAttribute((ENTITY*)face, attributeName);
    }

    /// <summary>
    /// Attributes are removed from this face's own entity through AttributeHelper.
    /// </summary>
    public virtual unsafe void RemoveAttributes(Traversal traversal)
    {
        FACE* face = GetAcisFace();
        AttributeHelper.RemoveAttributes((ENTITY*)face);
    }

    public virtual string DebugToString()
    {
        return AcisModeler.PrintEntity(this);
    }

    public virtual void DebugWrite()
    {
        Debug.WriteLine(DebugToString());
    }

    // Additional methods
    public static unsafe FACE* CreateFaceFromSurface(ISurface isurface)
    {
        return CreateFaceFromSurface(isurface, Box.Empty);
    }

    /// <summary>
    /// Builds a native body from the surface and wraps it with AcisBodyWrapper.GetBody, so the
    /// caller receives a managed body rather than a pointer.
    /// </summary>
    public static unsafe ISolidBody CreateSheetFromSurface(ISurface surface)
    {
        return AcisBodyWrapper.GetBody(CreateBodyFromSurface(surface, Box.Empty));
    }

    public static unsafe BODY* CreateBodyFromSurface(ISurface isurface)
    {
        return CreateBodyFromSurface(isurface, Box.Empty);
    }

    /// <summary>
    /// The explicit geometry view is simply Surface, so GetGeometry and IsGeometry below test the
    /// same object.
    /// </summary>
    IGeometry IHasGeometry.Geometry
    {
        get { return Surface; }
    }

    /// <summary>
    /// Raises the same flag as the FilletInfo setter, so the next DecacheData walks the table.
    /// </summary>
    private static void OnFilletInfoCached()
    {
        Interlocked.Exchange(ref filletInfoCached, 1);
    }

    /// <summary>
    /// Private, so faces are created only inside GetFace and registered there. m_filletInfo is set
    /// directly, bypassing the setter, so construction never raises the fillet flag.
    /// </summary>
    private unsafe Face(FACE* acisFace, int key)
    {
        m_acisFace = acisFace;
        m_key = key;
        m_filletInfo = null;
    }

    /// <summary>
    /// Maps entity key to wrapper, and is locked both by GetFace and by the DecacheData walk.
    /// </summary>
    private static WeakDictionary<int, Face> m_faceTable = new WeakDictionary<int, Face>(CompactionPolicy.All, 100);
    /// <summary>
    /// 1 means some face may hold fillet info and 0 means none was set since the last DecacheData.
    /// It is an int because Interlocked.Exchange is applied to it.
    /// </summary>
    private static int filletInfoCached = 0;

    /// <summary>
    /// Null until resolved from m_key by GetAcisFace or IsDeleted.
    /// </summary>
    private unsafe FACE* m_acisFace;
    /// <summary>
    /// The face's stable identity: the table key, the lookup key for the native pointer, and the
    /// number inside every Key it returns.
    /// </summary>
    private int m_key;
    private IFilletInfo m_filletInfo;

    /// <summary>
    /// The body the face's shell and lump belong to.
    /// </summary>
    public virtual unsafe AcisBodyWrapper Body
    {
        // Module1.abyv gives a SHELL* for the face, abyh a LUMP* for that shell, and abmj the
        // value handed to AcisBodyWrapper.GetBody. Each step checks for null first, so a face with
        // no shell, or a shell with no lump, yields null without calling further.
        get
        {
            SHELL* shell = Module1.abyv(GetAcisFace());
            LUMP* lump = shell == null ? null : Module1.abyh(shell);
            return lump == null ? null : AcisBodyWrapper.GetBody(Module1.abmj(lump));
        }
    }

    /// <summary>
    /// The kernel holds the face's surface; with the kernel a stand-in there is none.
    /// </summary>
    public virtual ISurface Surface
    {
        get { return null; }
    }

    // The face queries of the glue that the decompile does not hold. Each reads the kernel's face (its surface,
    // its mass properties, a body made from it), which the stand-in kernel does not give: no surface type, the
    // origin as centre with no principal axes, no extreme point, no intersections, the comparison not made, no
    // face or body made.
    internal static unsafe string GetSurfaceTypeMessage(FACE* face)
    {
        return "unknown";
    }

    /// <summary>
    /// When wantPrincipal is true, the caller's list is replaced by a new empty one, so ref callers
    /// always get a non-null list back. When false, the caller's reference is left untouched.
    /// </summary>
    internal static unsafe Point3D CalculateMassProperties(FACE* face, bool wantPrincipal, ref IList<Pair<double, Direction>> principalMomentsAndAxes)
    {
        if (wantPrincipal)
            principalMomentsAndAxes = new List<Pair<double, Direction>>();
        return Point3D.Origin;
    }

    internal static bool TryGetExtremePoint(Face face, Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, ref Point3D extremePoint)
    {
        return false;
    }

    /// <summary>
    /// IntersectCurves treats this null result as "no intersection points" and skips it.
    /// </summary>
    public virtual ICollection<ISurfaceCurveIntPoint> IntersectCurve(ITrimmedCurve curve)
    {
        return null;
    }

    internal static GeometryComparison CompareFaceGeometry(Face face, IHasSurface other)
    {
        return GeometryComparison.Undefined;
    }

    public static unsafe FACE* CreateFaceFromSurface(ISurface isurface, Box box)
    {
        return null;
    }

    public static unsafe BODY* CreateBodyFromSurface(ISurface isurface, Box box)
    {
        return null;
    }

    public static unsafe BODY* CreateBodyFromFace(FACE* face)
    {
        return null;
    }

    #region Kernel operations the decompile holds no glue for
    // Each is done by the kernel, which is a stand-in here: each answers that nothing was done (false, null, an
    // empty collection, 0; out values their defaults).
    IBodyWithFaces IFace.Body
    {
        // The IFace view returns the same wrapper the public Body returns, typed as
        // IBodyWithFaces.
        get { return Body; }
    }

    bool IFace.IsNurbs
    {
        get { return false; }
    }

    bool IFace.IsRotational
    {
        get { return false; }
    }

    bool IFace.IsOffset
    {
        get { return false; }
    }

    bool IFace.IsRuledSurface
    {
        get { return false; }
    }

    /// <summary>
    /// The face runs against its surface when the kernel's face sense is reversed (1).
    /// </summary>
    unsafe bool IFace.IsReversed
    {
        // Only the value 1 reads as reversed; any other value, 0 or otherwise, reads as running
        // with the surface.
        get { return Module1.acfo(GetAcisFace()) == 1; }
    }

    void IFace.CheckVentFace()
    {
    }

    bool IFace.IsVentFace()
    {
        return false;
    }

    bool IFace.NativeFillet
    {
        get { return false; }
        set { }
    }

    int IFace.RGB
    {
        get { return default; }
        set { }
    }

    double IFace.Transparency
    {
        get { return default; }
        set { }
    }

    ICollection<IEdge> IFace.GetCommonEdges(IFace anotherFace)
    {
        return new List<IEdge>();
    }

    ICollection<IFace> IFace.AdjacentFaces
    {
        get { return new List<IFace>(); }
    }

    bool IFace.IsAdjacent(IFace anotherFace)
    {
        return false;
    }

    bool IFace.IsDisjoint(IFace anotherFace)
    {
        return false;
    }

    ILoop IFace.GetAdjacentLoop(IEdge edge)
    {
        return default;
    }

    IFace IFace.GetAdjacentFace(IEdge edge)
    {
        return default;
    }

    bool IFace.OneAdjacentFace()
    {
        return false;
    }

    ICollection<ITrimmedCurve> IFace.ProjectCurveToSurface(ITrimmedCurve trimmedCurve, ITracker tracker)
    {
        return new List<ITrimmedCurve>();
    }

    ICollection<ITrimmedCurve> IFace.GetSilhouetteEdges(Direction viewDirection)
    {
        return new List<ITrimmedCurve>();
    }

    bool IFace.ImprintCurve(ITrimmedCurve curve, ITracker tracker)
    {
        return false;
    }

    bool IFace.ImprintConnectedCurves(ICollection<ITrimmedCurve> curves, double precision, ITracker tracker)
    {
        return false;
    }

    bool IFace.ContainsCurve(ITrimmedCurve curve, bool partialOk)
    {
        return false;
    }

    double IFace.Area
    {
        get { return default; }
    }

    void IFace.JournalArea(string journalName)
    {
    }

    /// <summary>
    /// The out parameter must be definitely assigned before it is passed by ref, so it starts null.
    /// The ref overload then replaces it with a new list.
    /// </summary>
    Point3D IFace.GetCenterOfMass(out IList<Pair<double, Direction>> principalMomentsAndAxes)
    {
        principalMomentsAndAxes = null;
        return GetCenterOfMass(ref principalMomentsAndAxes);
    }

    bool IFace.TryOptimizeEdgesVerticesPrecision(ICollection<IEdgeGeometry> edgeGeometries, ICollection<IVertexGeometry> vertexGeometries, ITracker tracker)
    {
        return false;
    }

    Point3D[] IFace.CreatePointGrid(int numU, int numV)
    {
        return new Point3D[0];
    }

    int IFace.CheckFaults(out string faultsMessage)
    {
        faultsMessage = default;
        return default;
    }

    bool IFace.Simplify(ISurface surface)
    {
        return false;
    }

    bool IFace.RemoveInternalLoop(ILoop loop, ITracker tracker)
    {
        return false;
    }

    bool IFace.RemoveInternalLoops(ICollection<ILoop> loops, ITracker tracker, ICollection<ILoop> errorLoops)
    {
        return false;
    }

    ISolidBody IFace.ConvertToSpline()
    {
        return default;
    }

    bool IFace.ConvertToSplineInPlace(ITracker tracker)
    {
        return false;
    }

    void IFace.AddKnot(ParamUV param, UorV uorV, int multiplicity, ITracker tracker)
    {
    }

    bool IFace.TrimSurfaceToFace()
    {
        return false;
    }

    /// <summary>
    /// The ignoreSlivers argument is the fourth parameter the shorter Split supplies as false.
    /// </summary>
    public virtual bool Split(Point3D point, bool u_dir, ITracker tracker, bool ignoreSlivers)
    {
        return false;
    }

    /// <summary>
    /// The out list is created empty rather than left null, so callers can enumerate it without a
    /// check; ExtractIsoParamCurve and GetUVKnots below do the same.
    /// </summary>
    OblaLio.Geometry.SurfaceHelper.uvGridRes IFace.GetUVgridCurve(UorV transversalGridDir, out IList<double> curvatures, out ITrimmedCurve gridCurve)
    {
        curvatures = new List<double>();
        gridCurve = default;
        return default;
    }

    System.Boolean IFace.ExtractIsoParamCurve(UorV dir, double param, out IList<ITrimmedCurve> isoCurves)
    {
        isoCurves = new List<ITrimmedCurve>();
        return default;
    }

    GeometryRepairStatus IFace.Repair(double tol, ITracker tracker)
    {
        return default;
    }

    NurbsSurfaceData IFace.GetNurbsData(bool needClamped)
    {
        return default;
    }

    bool IFace.TryGetThreePointsOnCylinderEdge(IEdge cylinderEdge, out Point3D startPoint, out Point3D midPoint, out Point3D endPoint, out bool isClosed)
    {
        startPoint = default;
        midPoint = default;
        endPoint = default;
        isClosed = false;
        return false;
    }

    bool IFace.IsSliverFace(double tolerance)
    {
        return false;
    }

    bool IFace.GetSingularVertexFilletSupports(Point3D midPoint, out IFace left, out IFace right)
    {
        left = default;
        right = default;
        return false;
    }

    IFace IFace.GetSupportFaceForTransition(ICollection<IFace> filletNeighbors)
    {
        return default;
    }

    Containment IFace.GetContainment(Point3D pt)
    {
        return default;
    }

    ITopologyExtreme ITopology.GetExtreme(IFrame frame)
    {
        return default;
    }

    BoxUV ITrimmedSurface.BoxUV
    {
        get { return default; }
    }

    bool ITrimmedSurface.TightenPCurves(double tol)
    {
        return false;
    }

    ITrimmedCurve ITrimmedSurface.SweepPath
    {
        get { return default; }
    }

    ITrimmedCurve ITrimmedSurface.SweepProfile
    {
        get { return default; }
    }

    void ITrimmedSurface.GetUVKnots(out IList<double> uKnots, out IList<double> vKnots)
    {
        uKnots = new List<double>();
        vKnots = new List<double>();
    }

    bool ITrimmedSurface.ContainsParam(ParamUV param)
    {
        return false;
    }

    ISurfaceEvaluation ITrimmedSurface.EvalProportion(double proportionU, double proportionV)
    {
        return default;
    }

    ICollection<ISurfaceCurveIntPoint> ITrimmedSurface.IntersectCurve(ITrimmedCurve curve)
    {
        return new List<ISurfaceCurveIntPoint>();
    }

    ISurfaceSurfaceIntersection ITrimmedSurface.IntersectSurface(ISurface surface)
    {
        return default;
    }

    /// <summary>
    /// out is turned into ref for the public overload, so it is set to default first; the overload
    /// taking a behaviour works the same way.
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

    ISurfaceEvaluation IHasSurface.ProjectPoint(Point3D point)
    {
        return default;
    }

    SurfaceType IHasSurface.SurfaceType
    {
        get { return default; }
    }

    bool IHasSurface.IsAnalytic
    {
        get { return false; }
    }

    UV<bool> IHasSurface.IsRuled
    {
        get { return default; }
    }

    UorV IHasSurface.IsDevelopable
    {
        get { return default; }
    }

    int IHasSurface.Priority
    {
        get { return default; }
    }

    IParameterization IHasSurface.ParameterizationU
    {
        get { return default; }
    }

    IParameterization IHasSurface.ParameterizationV
    {
        get { return default; }
    }

    UV<IParameterization> IHasSurface.Parameterization
    {
        get { return default; }
    }

    ICollection<double> IHasSurface.DiscontinuitiesU
    {
        get { return new List<double>(); }
    }

    ICollection<double> IHasSurface.DiscontinuitiesV
    {
        get { return new List<double>(); }
    }

    ITrimmedCurve IHasSurface.GetUParamCurve(double v)
    {
        return default;
    }

    ITrimmedCurve IHasSurface.GetVParamCurve(double u)
    {
        return default;
    }

    ISurfaceEvaluation IHasSurface.Evaluate(ParamUV param)
    {
        return default;
    }

    ISurfaceMathEvaluation IHasSurface.EvaluateMath(ParamUV param)
    {
        return default;
    }

    ISurface IHasSurface.Surface
    {
        get { return default; }
    }

    ISurfaceEvaluation IHasSurface.ProjectPointToSurface(Point3D point)
    {
        return default;
    }

    ISurface IHasSurface.SurfaceCreateTransformedCopy(Matrix trans)
    {
        return default;
    }

    /// <summary>
    /// `as` and `is` on Surface give null and false when there is no surface or it is another type.
    /// </summary>
    TGeometry IHasGeometry.GetGeometry<TGeometry>()
    {
        return Surface as TGeometry;
    }

    bool IHasGeometry.IsGeometry<TGeometry>()
    {
        return Surface is TGeometry;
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
