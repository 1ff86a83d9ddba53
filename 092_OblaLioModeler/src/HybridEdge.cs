/*
 * Wraps an underlying geometric edge as a hybrid-modeler edge, forwarding almost every geometry,
 * curve and query member to it and turning the topology it hands back (vertices, faces, loops,
 * fins, edges) into hybrid wrappers through the matching Resolve methods. Two static maps, shared
 * by all instances and guarded by a lock on geomKeyDictionary, tie each underlying edge to one
 * wrapper: the underlying edge's composite key leads to a hybrid key, which leads to the instance.
 * Resolve(parent, geomEdge) returns the cached wrapper or builds one, and the constructor
 * registers the new wrapper in both maps. An optional second edge set through TopoEdge is mapped
 * to the same wrapper, adds its faces, loops and fins to the collections, decides IsDeleted when
 * present, and receives attribute writes. Hybrid arguments are unwrapped to their inner objects
 * before calls reach geomEdge.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
  public partial class HybridEdge : IHybridEdge, IEdge, ITopologyWithPrecision, ITopology, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IDebugToString, ITrimmedCurve, IBoundedGeometry, IHasGeometry, IBoundedSpatialWithExtremePointsAndSpan, IHasCurve, IHasAttributes
  {
    /// <summary>
    /// Maps the composite key of an underlying edge (the modeler in the upper 32 bits, the key
    /// value in the lower) to this class's hybrid key; both the geometric edge and any topological
    /// edge get an entry. Static, so it is shared by every body, and it is also the lock object for
    /// hybridKeyDictionary.
    /// </summary>
    protected static Dictionary<long, int> geomKeyDictionary = new Dictionary<long, int>();
    /// <summary>
    /// Maps a hybrid key to its wrapper instance; read and written only while the lock on
    /// geomKeyDictionary is held.
    /// </summary>
    protected static Dictionary<int, HybridEdge> hybridKeyDictionary = new Dictionary<int, HybridEdge>();
    /// <summary>
    /// Body passed to every Resolve call that wraps related vertices, faces, loops, fins or edges,
    /// so results belong to the same hybrid body.
    /// </summary>
    private HybridBody parent;
    /// <summary>
    /// Underlying edge that almost every member forwards to; internal so code in the same assembly
    /// can unwrap a hybrid edge.
    /// </summary>
    internal IEdge geomEdge;
    /// <summary>
    /// Optional second underlying edge; null until TopoEdge is set, and each use below checks for
    /// null.
    /// </summary>
    private IEdge topoEdge;
    /// <summary>
    /// Hybrid key returned by HybridModeler.Instance.AddTopology; exposed through both Key
    /// properties and used as the hybridKeyDictionary index.
    /// </summary>
    protected int key;

    /// <summary>
    /// Returns the wrapper already registered for geomEdge or creates one. A cached wrapper is
    /// returned as it is, so its original parent wins over the parent passed here.
    /// </summary>
    public static HybridEdge Resolve(HybridBody parent, IEdge geomEdge)
    {
      // Composite key, e.g. modeler 1 and value 5 give (1 << 32) | 5 = 4294967301.
      long key = (long) geomEdge.Key.Modeler << 32 | (long) geomEdge.Key.Value;
      int index;
      HybridEdge edge;
      ThreadHelper.Monitor.Enter((object) HybridEdge.geomKeyDictionary);
      try
      {
        // Both lookups must succeed; a key that is found in the first map but has no instance in
        // the second falls through and a new wrapper is built.
        if (HybridEdge.geomKeyDictionary.TryGetValue(key, out index) && HybridEdge.hybridKeyDictionary.TryGetValue(index, out edge))
          return edge;
        // Subdivision edges get the derived wrapper; the cast only widens the type for the return.
        if (geomEdge is ISubDivEdge subDivEdge)
          return (HybridEdge) new HybridSubDEdge(parent, subDivEdge);
        // Creation happens while the lock is held, and the constructor takes the same lock again,
        // so concurrent callers cannot create two wrappers for one edge.
        return new HybridEdge(parent, geomEdge);
      }
      finally
      {
        ThreadHelper.Monitor.Exit((object) HybridEdge.geomKeyDictionary);
      }
    }

    /// <summary>
    /// Looks up a wrapper by hybrid key alone; returns null when the key was never registered.
    /// </summary>
    public static HybridEdge Resolve(int key)
    {
      HybridEdge hybridEdge;
      ThreadHelper.Monitor.Enter((object) HybridEdge.geomKeyDictionary);
      try
      {
        if (HybridEdge.hybridKeyDictionary.TryGetValue(key, out hybridEdge))
          return hybridEdge;
      }
      finally
      {
        ThreadHelper.Monitor.Exit((object) HybridEdge.geomKeyDictionary);
      }
      return (HybridEdge) null;
    }

    /// <summary>
    /// Registers the edge with the hybrid modeler first, to get its key, and then records it in
    /// both static maps so later Resolve calls find this instance.
    /// </summary>
    protected HybridEdge(HybridBody parent, IEdge geomEdge)
    {
      this.parent = parent;
      this.geomEdge = geomEdge;
      this.key = HybridModeler.Instance.AddTopology((ITopology) this);
      long key = (long) geomEdge.Key.Modeler << 32 | (long) geomEdge.Key.Value;
      ThreadHelper.Monitor.Enter((object) HybridEdge.geomKeyDictionary);
      try
      {
        // Plain indexer assignment, so a repeated geometric key is overwritten rather than
        // rejected.
        HybridEdge.geomKeyDictionary[key] = this.key;
        HybridEdge.hybridKeyDictionary[this.key] = this;
      }
      finally
      {
        ThreadHelper.Monitor.Exit((object) HybridEdge.geomKeyDictionary);
      }
    }

    public IEdge GeomEdge
    {
      get
      {
        return this.geomEdge;
      }
    }

    /// <summary>
    /// The setter registers the new edge's composite key under this wrapper's hybrid key, so
    /// resolving the topological edge later returns this same wrapper instead of a new one.
    /// </summary>
    public IEdge TopoEdge
    {
      get
      {
        return this.topoEdge;
      }
      set
      {
        // value must be non-null, since its Key is read before anything else.
        long key = (long) value.Key.Modeler << 32 | (long) value.Key.Value;
        ThreadHelper.Monitor.Enter((object) HybridEdge.geomKeyDictionary);
        try
        {
          HybridEdge.geomKeyDictionary[key] = this.key;
          HybridEdge.hybridKeyDictionary[this.key] = this;
        }
        finally
        {
          ThreadHelper.Monitor.Exit((object) HybridEdge.geomKeyDictionary);
        }
        // The field is assigned only after the maps are updated; a previous topological edge's map
        // entry is left in place.
        this.topoEdge = value;
      }
    }

    /// <summary>
    /// Hybrid key tagged with ModelerImplementation.Hybrid, not the key of the wrapped edge.
    /// </summary>
    public Key<IEdge> Key
    {
      get
      {
        return new Key<IEdge>(this.key, ModelerImplementation.Hybrid);
      }
    }

    public IBodyWithEdges Body
    {
      get
      {
        return (IBodyWithEdges) this.parent;
      }
    }

    /// <summary>
    /// Reads and writes pass straight to geomEdge; setting the curve does not touch topoEdge.
    /// </summary>
    public ICurve Curve
    {
      get
      {
        return this.geomEdge.Curve;
      }
      set
      {
        this.geomEdge.Curve = value;
      }
    }

    /// <summary>
    /// The underlying vertex is wrapped in this edge's parent body; a null underlying vertex gives
    /// null.
    /// </summary>
    public IVertex Start
    {
      get
      {
        if (this.geomEdge.Start != null)
          return (IVertex) HybridVertex.Resolve(this.parent, this.geomEdge.Start);
        return (IVertex) null;
      }
    }

    public IVertex End
    {
      get
      {
        if (this.geomEdge.End != null)
          return (IVertex) HybridVertex.Resolve(this.parent, this.geomEdge.End);
        return (IVertex) null;
      }
    }

    public Point3D StartVertexPoint
    {
      get
      {
        return this.geomEdge.StartVertexPoint;
      }
    }

    public Point3D EndVertexPoint
    {
      get
      {
        return this.geomEdge.EndVertexPoint;
      }
    }

    public EdgeType Type
    {
      get
      {
        return this.geomEdge.Type;
      }
    }

    public VertexType VertexType
    {
      get
      {
        return this.geomEdge.VertexType;
      }
    }

    public IEdgeGeometry Geometry
    {
      get
      {
        return this.geomEdge.Geometry;
      }
    }

    /// <summary>
    /// Geometric faces come first and are all added; faces of a live topological edge are then
    /// appended, skipping any already in the list. The Contains check makes this quadratic in the
    /// face count.
    /// </summary>
    public ICollection<IFace> Faces
    {
      get
      {
        List<IFace> face = new List<IFace>();
        foreach (IFace geomFace in this.geomEdge.Faces)
          face.Add((IFace) HybridFace.Resolve(this.parent, geomFace));
        // A deleted topological edge contributes nothing, so the result falls back to the
        // geometric edge alone.
        if (this.topoEdge != null && !((ITopology) this.topoEdge).IsDeleted)
        {
          foreach (IFace face1 in this.topoEdge.Faces)
          {
            HybridFace hybridFace = HybridFace.Resolve(this.parent, face1);
            if (!face.Contains((IFace) hybridFace))
              face.Add((IFace) hybridFace);
          }
        }
        return (ICollection<IFace>) face;
      }
    }

    /// <summary>
    /// Same merge as Faces: geometric loops first, then unseen loops of a live topological edge.
    /// </summary>
    public ICollection<ILoop> Loops
    {
      get
      {
        List<ILoop> loop = new List<ILoop>();
        foreach (ILoop geomLoop in this.geomEdge.Loops)
          loop.Add((ILoop) HybridLoop.Resolve(this.parent, geomLoop));
        if (this.topoEdge != null && !((ITopology) this.topoEdge).IsDeleted)
        {
          foreach (ILoop loop1 in this.topoEdge.Loops)
          {
            HybridLoop hybridLoop = HybridLoop.Resolve(this.parent, loop1);
            if (!loop.Contains((ILoop) hybridLoop))
              loop.Add((ILoop) hybridLoop);
          }
        }
        return (ICollection<ILoop>) loop;
      }
    }

    /// <summary>
    /// Same merge as Faces, applied to fins.
    /// </summary>
    public ICollection<IFin> Fins
    {
      get
      {
        List<IFin> fin = new List<IFin>();
        foreach (IFin geomFin in this.geomEdge.Fins)
          fin.Add((IFin) HybridFin.Resolve(this.parent, geomFin));
        if (this.topoEdge != null && !((ITopology) this.topoEdge).IsDeleted)
        {
          foreach (IFin fin1 in this.topoEdge.Fins)
          {
            HybridFin hybridFin = HybridFin.Resolve(this.parent, fin1);
            if (!fin.Contains((IFin) hybridFin))
              fin.Add((IFin) hybridFin);
          }
        }
        return (ICollection<IFin>) fin;
      }
    }

    public int RGB
    {
      get
      {
        return this.geomEdge.RGB;
      }
      set
      {
        this.geomEdge.RGB = value;
      }
    }

    public EdgeConvexity Convexity
    {
      get
      {
        return this.geomEdge.Convexity;
      }
    }

    public bool IsSeam
    {
      get
      {
        return this.geomEdge.IsSeam;
      }
    }

    public bool IsSmooth
    {
      get
      {
        return this.geomEdge.IsSmooth;
      }
    }

    public bool IsConcave
    {
      get
      {
        return this.geomEdge.IsConcave;
      }
    }

    public bool IsDegenerate
    {
      get
      {
        return this.geomEdge.IsDegenerate;
      }
    }

    public bool IsReversed
    {
      get
      {
        return this.geomEdge.IsReversed;
      }
    }

    public bool HasCurve
    {
      get
      {
        return this.geomEdge.HasCurve;
      }
    }

    public double Precision
    {
      get
      {
        return this.geomEdge.Precision;
      }
      set
      {
        this.geomEdge.Precision = value;
      }
    }

    public bool EdgeCurveMayNeedOptimization
    {
      get
      {
        return this.geomEdge.EdgeCurveMayNeedOptimization;
      }
    }

    public bool HasPrecision
    {
      get
      {
        return ((ITopologyWithPrecision) this.geomEdge).HasPrecision;
      }
    }

    /// <summary>
    /// When a topological edge is set, its state alone decides the answer; with neither edge set,
    /// the edge counts as deleted.
    /// </summary>
    public bool IsDeleted
    {
      get
      {
        if (this.topoEdge != null)
          return ((ITopology) this.topoEdge).IsDeleted;
        if (this.geomEdge != null)
          return ((ITopology) this.geomEdge).IsDeleted;
        return true;
      }
    }

    [Obsolete]
    public IModel Model
    {
      get
      {
        return ((ITopology) this.geomEdge).Model;
      }
    }

    public Interval Interval
    {
      get
      {
        return ((ITrimmedCurve) this.geomEdge).Interval;
      }
    }

    public double Length
    {
      get
      {
        return ((ITrimmedCurve) this.geomEdge).Length;
      }
    }

    public Point3D StartPoint
    {
      get
      {
        return ((ITrimmedCurve) this.geomEdge).StartPoint;
      }
    }

    public Point3D EndPoint
    {
      get
      {
        return ((ITrimmedCurve) this.geomEdge).EndPoint;
      }
    }

    public Point3D MidPoint
    {
      get
      {
        return ((ITrimmedCurve) this.geomEdge).MidPoint;
      }
    }

    public IList<ITrimmedCurve> SubCurves
    {
      get
      {
        return ((ITrimmedCurve) this.geomEdge).SubCurves;
      }
    }

    public IParameterization Parameterization
    {
      get
      {
        return ((IHasCurve) this.geomEdge).Parameterization;
      }
    }

    /// <summary>
    /// Explicit read-only form of Precision, forwarding to the same value on geomEdge.
    /// </summary>
    double ITopologyWithPrecision.Precision
    {
      get
      {
        return this.geomEdge.Precision;
      }
    }

    IBody ITopology.Body
    {
      get
      {
        return (IBody) this.parent;
      }
    }

    /// <summary>
    /// Same hybrid key as Key, typed for the ITopology interface.
    /// </summary>
    Key<ITopology> ITopology.Key
    {
      get
      {
        return new Key<ITopology>(this.key, ModelerImplementation.Hybrid);
      }
    }

    ICurve IHasCurve.Curve
    {
      get
      {
        return this.geomEdge.Curve;
      }
    }

    IGeometry IHasGeometry.Geometry
    {
      get
      {
        return ((IHasGeometry) this.geomEdge).Geometry;
      }
    }

    public void AttachCurve(ITrimmedCurve trimmedCurve)
    {
      this.geomEdge.AttachCurve(trimmedCurve);
    }

    public int CheckFaults(out string faultsMessage)
    {
      return this.geomEdge.CheckFaults(out faultsMessage);
    }

    public GeometryComparison CompareGeometry(IHasGeometry otherGeom)
    {
      return ((IHasGeometry) this.geomEdge).CompareGeometry(otherGeom);
    }

    /// <summary>
    /// Unwraps the candidate faces, lets geomEdge compute the location, then wraps each non-null
    /// output face in this body. Every element of possibleNearbyFaces must be a HybridFace, or the
    /// typed foreach throws InvalidCastException.
    /// </summary>
    public bool ComputeLocation(ICollection<IFace> possibleNearbyFaces, out IFace left, out IFace leftNext, out IFace leftPrev, out IFace right, out IFace rightNext, out IFace rightPrev, out bool isClosedEdge)
    {
      List<IFace> faceList = new List<IFace>();
      foreach (HybridFace possibleNearbyFace in (IEnumerable<IFace>) possibleNearbyFaces)
        faceList.Add((IFace) possibleNearbyFace.geomFace);
      IFace left1;
      IFace leftNext1;
      IFace leftPrev1;
      IFace right1;
      IFace rightNext1;
      IFace rightPrev1;
      // The result is held as 1 or 0 while the outputs are wrapped, then turned back into a bool.
      int succeeded = this.geomEdge.ComputeLocation((ICollection<IFace>) faceList, out left1, out leftNext1, out leftPrev1, out right1, out rightNext1, out rightPrev1, out isClosedEdge) ? 1 : 0;
      left = left1 == null ? (IFace) null : (IFace) HybridFace.Resolve(this.parent, left1);
      leftNext = leftNext1 == null ? (IFace) null : (IFace) HybridFace.Resolve(this.parent, leftNext1);
      leftPrev = leftPrev1 == null ? (IFace) null : (IFace) HybridFace.Resolve(this.parent, leftPrev1);
      right = right1 == null ? (IFace) null : (IFace) HybridFace.Resolve(this.parent, right1);
      rightNext = rightNext1 == null ? (IFace) null : (IFace) HybridFace.Resolve(this.parent, rightNext1);
      rightPrev = rightPrev1 == null ? (IFace) null : (IFace) HybridFace.Resolve(this.parent, rightPrev1);
      return succeeded != 0;
    }

    public bool ContainsPoint(Point3D point)
    {
      return ((ISpatial) this.geomEdge).ContainsPoint(point);
    }

    public ICurve CurveCreateTransformedCopy(Matrix trans)
    {
      return ((ITrimmedCurve) this.geomEdge).CurveCreateTransformedCopy(trans);
    }

    /// <summary>
    /// Adds a prefix so hybrid edges can be told apart from the wrapped edge's own debug text.
    /// </summary>
    public string DebugToString()
    {
      return "Hybrid Edge: " + ((IDebugToString) this.geomEdge).DebugToString();
    }

    public ICurveEvaluation EvalProportion(double proportion)
    {
      return ((ITrimmedCurve) this.geomEdge).EvalProportion(proportion);
    }

    public ICurveEvaluation Evaluate(double parameter)
    {
      return ((IHasCurve) this.geomEdge).Evaluate(parameter);
    }

    public Vector EvaluateCurvature(double parameter)
    {
      return this.geomEdge.EvaluateCurvature(parameter);
    }

    /// <summary>
    /// Attribute reads consult geomEdge only; topoEdge holds a copy of written values but is never
    /// read.
    /// </summary>
    public string GetAttribute(AttributeType type)
    {
      return ((IHasAttributes) this.geomEdge).GetAttribute(type);
    }

    public Vector[] GetAverageNormals(FacetsVertices facetsVertices, EdgesIndices edgesIndices, int start, int count)
    {
      return this.geomEdge.GetAverageNormals(facetsVertices, edgesIndices, start, count);
    }

    public Box GetBoundingBox(Matrix transf)
    {
      return ((IBounded) this.geomEdge).GetBoundingBox(transf);
    }

    /// <summary>
    /// The edges and faces at a vertex come straight from geomEdge and are not wrapped as hybrid
    /// objects.
    /// </summary>
    public ICollection<IEdge> GetEdgesAtVertex(EdgeVertex vertex)
    {
      return this.geomEdge.GetEdgesAtVertex(vertex);
    }

    public ITopologyExtreme GetExtreme(IFrame frame)
    {
      return ((ITopology) this.geomEdge).GetExtreme(frame);
    }

    public ICollection<IFace> GetFacesAtVertex(EdgeVertex vertex)
    {
      return this.geomEdge.GetFacesAtVertex(vertex);
    }

    /// <summary>
    /// Only hybrid faces are accepted: the inner face is passed down and the loop that comes back
    /// is wrapped. Any other face gives null without calling geomEdge.
    /// </summary>
    public ILoop GetLoop(IFace face)
    {
      if (face is HybridFace hybridFace)
        return (ILoop) HybridLoop.Resolve(this.parent, this.geomEdge.GetLoop((IFace) hybridFace.geomFace));
      return (ILoop) null;
    }

    /// <summary>
    /// Passes the hybrid fin's innerFin down and wraps the fin that comes back; any other fin type
    /// gives null.
    /// </summary>
    public IFin GetNextFin(IFin fin)
    {
      if (fin is HybridFin hybridFin)
        return (IFin) HybridFin.Resolve(this.parent, this.geomEdge.GetNextFin((IFin) hybridFin.innerFin));
      return (IFin) null;
    }

    /// <summary>
    /// The PCurve data is returned unwrapped; a non-hybrid face gives null.
    /// </summary>
    public BSplineData GetPCurve(IFace face)
    {
      if (face is HybridFace hybridFace)
        return this.geomEdge.GetPCurve((IFace) hybridFace.geomFace);
      return (BSplineData) null;
    }

    public Point3D[] GetPolyline(PolylineAccuracy accuracy)
    {
      return ((ITrimmedCurve) this.geomEdge).GetPolyline(accuracy);
    }

    public ICollection<IEdge> GetTangentEdges()
    {
      return this.geomEdge.GetTangentEdges();
    }

    public bool HasCorrectibleErrorsOrWarnings(bool wantWarnings, IList<CheckMessage> messages)
    {
      return this.geomEdge.HasCorrectibleErrorsOrWarnings(wantWarnings, messages);
    }

    public bool IsSmoothAtMidPoint(double tol)
    {
      return this.geomEdge.IsSmoothAtMidPoint(tol);
    }

    /// <summary>
    /// The merge edge that comes back goes through Resolve, which registers a new wrapper for it if
    /// it has none yet; a null merge edge stays null.
    /// </summary>
    public bool NonmanifoldSplit(ITracker tracker, out IEdge merge_edge)
    {
      IEdge merge_edge1;
      int succeeded = this.geomEdge.NonmanifoldSplit(tracker, out merge_edge1) ? 1 : 0;
      merge_edge = merge_edge1 == null ? (IEdge) null : (IEdge) HybridEdge.Resolve(this.parent, merge_edge1);
      return succeeded != 0;
    }

    /// <summary>
    /// A non-hybrid offset face fails at once with a null output edge; otherwise the inner face is
    /// used and the resulting edge is wrapped like the merge edge above.
    /// </summary>
    public bool OffsetFaceEdge(ITracker tracker, IFace offsetFace, double distance, out IEdge offsetEdge)
    {
      if (offsetFace is HybridFace offsetFace1)
      {
        IEdge offsetEdge1;
        int succeeded = this.geomEdge.OffsetFaceEdge(tracker, (IFace) offsetFace1.geomFace, distance, out offsetEdge1) ? 1 : 0;
        offsetEdge = offsetEdge1 == null ? (IEdge) null : (IEdge) HybridEdge.Resolve(this.parent, offsetEdge1);
        return succeeded != 0;
      }
      offsetEdge = (IEdge) null;
      return false;
    }

    public ICurveEvaluation ProjectPoint(Point3D point)
    {
      return ((IHasCurve) this.geomEdge).ProjectPoint(point);
    }

    public ICurveEvaluation ProjectPointToCurve(Point3D point)
    {
      return ((ITrimmedCurve) this.geomEdge).ProjectPointToCurve(point);
    }

    public void RemoveAttributes(Traversal traversal)
    {
      ((IHasAttributes) this.geomEdge).RemoveAttributes(traversal);
    }

    /// <summary>
    /// Writes to geomEdge first, then copies the value to topoEdge when it is set.
    /// </summary>
    public void SetAttribute(AttributeType type, string value)
    {
      ((IHasAttributes) this.geomEdge).SetAttribute(type, value);
      ((IHasAttributes) this.topoEdge)?.SetAttribute(type, value);
    }

    public bool TryMergeEdge(ITracker tracker, bool mergeVertex)
    {
      return this.geomEdge.TryMergeEdge(tracker, mergeVertex);
    }

    public bool TryOptimizeCurve(ITracker tracker)
    {
      return this.geomEdge.TryOptimizeCurve(tracker);
    }

    public bool TryOptimizePrecision(ITracker tracker)
    {
      return this.geomEdge.TryOptimizePrecision(tracker);
    }

    TCurve IHasCurve.GetCurve<TCurve>()
    {
      return ((IHasCurve) this.geomEdge).GetCurve<TCurve>();
    }

    TGeometry IHasGeometry.GetGeometry<TGeometry>()
    {
      return ((IHasGeometry) this.geomEdge).GetGeometry<TGeometry>();
    }

    bool IHasGeometry.IsGeometry<TGeometry>()
    {
      return ((IHasGeometry) this.geomEdge).IsGeometry<TGeometry>();
    }

    Point3D ISpatial.ProjectPoint(Point3D point)
    {
      return ((ISpatial) this.geomEdge).ProjectPoint(point);
    }

    /// <summary>
    /// The new vertex from the split is wrapped in this body; a null result stays null.
    /// </summary>
    public IVertex Split(Point3D pnt, ITracker tracker)
    {
      IVertex vertex = this.geomEdge.Split(pnt, tracker);
      return vertex != null ? (IVertex) HybridVertex.Resolve(this.parent, vertex) : (IVertex) null;
    }

    public double ComputePrecision()
    {
      return ((ITopologyWithPrecision) this.geomEdge).ComputePrecision();
    }

    public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
    {
      return ((IHasExtremePoints) this.geomEdge).TryGetExtremePoint(dir1, dir2, dir3, out extremePoint);
    }

    public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
    {
      return ((IHasExtremePoints) this.geomEdge).TryGetExtremePoint(dir1, dir2, dir3, modelerBehavior, out extremePoint);
    }

    public void DebugWrite()
    {
      ((IDebugToString) this.geomEdge).DebugWrite();
    }

    public bool TryFindMaximumCurvature(out double param)
    {
      return ((IHasCurve) this.geomEdge).TryFindMaximumCurvature(out param);
    }

    public bool HasAttribute(string attribName)
    {
      return ((IHasAttributes) this.geomEdge).HasAttribute(attribName);
    }

    public string GetStringAttribute(string attribName, string defaultAttrib = null)
    {
      return ((IHasAttributes) this.geomEdge).GetStringAttribute(attribName, defaultAttrib);
    }

    /// <summary>
    /// Written to both sides, as SetAttribute.
    /// </summary>
    public bool SetStringAttribute(string attribName, string value)
    {
      ((IHasAttributes) this.topoEdge)?.SetStringAttribute(attribName, value);
      // The topological edge is written first, but the return value comes only from the geometric
      // edge's write.
      return ((IHasAttributes) this.geomEdge).SetStringAttribute(attribName, value);
    }
  }
}
