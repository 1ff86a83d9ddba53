/*
 * Wraps a hit on a mesh as a stored evaluation whose hit data (hit info, facet list, hit-point
 * curve) lives in a PersistentMeshPointDef and is read through the MeshHitInfoInternal property.
 * Geometric getters return that data in master coordinates by applying the parent mesh's
 * MasterTransform, skipping the multiply when it is identity. Facet edits go straight to the hit
 * info's facet list, and each one clears the cached bounding box. GetBoundingBox rebuilds that box
 * lazily, and ResetBoundingBox also clears it when the definition's or the parent master's
 * UpdateState has changed since the last call.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace OblaLio
{
  public class PersistentMeshPoint : Evaluation, IPersistentMeshPoint
  {
    /// <summary>
    /// Area points, or any point when forceAreaConversion is set, store the whole collection; Facet
    /// points keep only its first element, so an empty collection makes First throw
    /// InvalidOperationException; other codes are left untouched.
    /// </summary>
    public static void SetFacets(IPersistentMeshPoint persistentMeshPoint, ICollection<int> facets, bool forceAreaConversion = false)
    {
      if (persistentMeshPoint.Code == MeshPointCode.Area || forceAreaConversion)
      {
        ((PersistentMeshPointDef)persistentMeshPoint.Definition).SetFacets(facets);
      }
      else if (persistentMeshPoint.Code == MeshPointCode.Facet)
      {
        ((PersistentMeshPointDef)persistentMeshPoint.Definition).SetFacetIndex(facets.First());
      }
    }

    public static IPersistentMeshPoint Create(IMeshPoint meshPoint)
    {
      Argument.IsNotNull("meshPoint", meshPoint);
      // An Area point with edge data is rebuilt by MeshPoint.Create from its facets and hit point
      // before being persisted, so only that rebuilt point's data reaches the new definition.
      if (meshPoint.Code == MeshPointCode.Area && meshPoint.MeshHitInfoInternal.Edges != null)
      {
        meshPoint = MeshPoint.Create(meshPoint.Parent, meshPoint.Facets.ToArray(), meshPoint.HitPoint);
      }
      return new PersistentMeshPoint(meshPoint.Parent, meshPoint);
    }

    /// <summary>
    /// Cached result of the color-override lookup, refreshed by MeshPointHelper.HasColorOverride
    /// through the ref arguments passed alongside updateState.
    /// </summary>
    private bool hasColorOverride;
    private Color? colorOverride;
    /// <summary>
    /// parentUpdateState and oldUpdateState hold the states seen by the last ResetBoundingBox call;
    /// updateState is only handed to the color-override helper.
    /// </summary>
    private ObjectId parentUpdateState, updateState = ObjectId.Empty, oldUpdateState;
    /// <summary>
    /// Bounding box cache in master coordinates; Box.Empty means it must be rebuilt on the next
    /// GetBoundingBox call.
    /// </summary>
    private Box boundBox = Box.Empty;

    /// <summary>
    /// Builds a fresh definition from the parent mesh's definition and the given point, and
    /// evaluates it in the parent mesh's context.
    /// </summary>
    private PersistentMeshPoint(IMesh parentMeshMaster, IMeshPoint meshPoint)
      : base(parentMeshMaster.Context, new PersistentMeshPointDef(parentMeshMaster.Definition, meshPoint))
    {
    }

    /// <summary>
    /// Takes an existing definition as is, with no copying of hit data.
    /// </summary>
    internal PersistentMeshPoint(IEvalContext context, IDefinition definition)
      : base(context, definition)
    {
    }

    public new IPersistentMeshPointDef Definition
    {
      get { return (IPersistentMeshPointDef)base.Definition; }
    }

    public override IOccurrence CreateOccurrence(IInstance instance)
    {
      return new PersistentMeshPointOcc((ITransformInstance)instance, this);
    }

    public new IMesh Parent
    {
      get { return (IMesh)base.Parent; }
    }

    IMesh IMeshPoint.Parent
    {
      get { return Parent; }
      set { base.Parent = value; }
    }

    public MeshHitInfoInternal MeshHitInfoInternal
    {
      get { return ((PersistentMeshPointDef)Definition).hitInfo; }
    }

    public MeshPointCode Code
    {
      get { return MeshHitInfoInternal.Code; }
    }

    public ITrimmedCurve HitPointCurve
    {
      get
      {
        // The stored curve is in the mesh's own coordinates; for a non-identity master transform a
        // new transformed curve is created on every read.
        Matrix transform = Parent.MasterTransform;
        if (transform.IsIdentity)
          return Definition.HitPointCurve;
        else
          return TrimmedCurve.Create(Definition.HitPointCurve, transform);
      }
    }

    public IPlane Plane
    {
      get
      {
        Matrix transform = Parent.MasterTransform;
        IPlane result;
        if (transform.IsIdentity)
          result = new Plane(HitPointCurve.StartPoint, MeshHitInfoInternal.N0);
        else
          result = new Plane(HitPointCurve.StartPoint, transform * MeshHitInfoInternal.N0);
        return result;
      }
    }

    public Point3D HitPoint
    {
      get
      {
        Matrix transform = Parent.MasterTransform;
        if (transform.IsIdentity)
          return MeshHitInfoInternal.HitPoint;
        else
          return transform * MeshHitInfoInternal.HitPoint;
      }
    }

    public int FacetIndex
    {
      get { return MeshHitInfoInternal.FacetIndex; }
    }

    public Point3D P0
    {
      get
      {
        Matrix transform = Parent.MasterTransform;
        if (transform.IsIdentity)
          return MeshHitInfoInternal.P0;
        else
          return transform * MeshHitInfoInternal.P0;
      }
    }

    public Point3D P1
    {
      get
      {
        Matrix transform = Parent.MasterTransform;
        if (transform.IsIdentity)
          return MeshHitInfoInternal.P1;
        else
          return transform * MeshHitInfoInternal.P1;
      }
    }

    public Point3D P2
    {
      get
      {
        Matrix transform = Parent.MasterTransform;
        if (transform.IsIdentity)
          return MeshHitInfoInternal.P2;
        else
          return transform * MeshHitInfoInternal.P2;
      }
    }

    public Direction N0
    {
      get
      {
        Matrix transform = Parent.MasterTransform;
        if (transform.IsIdentity)
          return MeshHitInfoInternal.N0;
        else
          return transform * MeshHitInfoInternal.N0;
      }
    }

    public Direction N1
    {
      get
      {
        Matrix transform = Parent.MasterTransform;
        if (transform.IsIdentity)
          return MeshHitInfoInternal.N1;
        else
          return transform * MeshHitInfoInternal.N1;
      }
    }

    public Direction N2
    {
      get
      {
        Matrix transform = Parent.MasterTransform;
        if (transform.IsIdentity)
          return MeshHitInfoInternal.N2;
        else
          return transform * MeshHitInfoInternal.N2;
      }
    }

    public double Distance
    {
      get
      {
        Matrix transform = Parent.MasterTransform;
        if (transform.IsIdentity)
          return MeshHitInfoInternal.Distance;
        else
          return transform * MeshHitInfoInternal.Distance;
      }
    }

    public Point3D[] Poly
    {
      get { return MeshHitInfoInternal.Poly; }
    }

    /// <summary>
    /// Returns null when the hit info has no facet list; otherwise a read-only form, so callers
    /// must use AddFacet or RemoveFacet, which also clear the bounding box cache.
    /// </summary>
    public ICollection<int> Facets
    {
      get
      {
        if (MeshHitInfoInternal.Facets == null)
          return null;
        return MeshHitInfoInternal.Facets.AsReadOnly();
      }
    }

    public bool IsReversed
    {
      get { return false; }
    }

    private int GetParentFacetCount()
    {
      // A display without a connected mesh counts as zero facets.
      var connectedMesh = GraphicsSceneContext.GetMeshDisplay(Parent).ConnectedMesh;
      return connectedMesh == null ? 0 : connectedMesh.FaceCount();
    }

    private void AssertFacetOutOfRange(int parentFacetCount, int index)
    {
    }

    public void AddFacet(int facet)
    {
      AssertFacetOutOfRange(GetParentFacetCount(), facet);

      // Adding to the facet list directly allows duplicates; AddFacetsWithUniqueCheck is the
      // variant that keeps entries distinct.
      MeshHitInfoInternal.Facets.Add(facet);

      boundBox = Box.Empty;
    }

    public void AddFacets(ICollection<int> facets)
    {
      int parentFacetCount = GetParentFacetCount();
      foreach (var facet in facets)
      {
        AssertFacetOutOfRange(parentFacetCount, facet);

        MeshHitInfoInternal.Facets.Add(facet);
      }

      boundBox = Box.Empty;
    }

    public void AddFacetsWithUniqueCheck(ICollection<int> facets)
    {
      var meshhitInfo = MeshHitInfoInternal;
      int parentFacetCount = GetParentFacetCount();
      // For a non-Area point, the incoming facets are copied into a set with duplicates dropped,
      // and a new Area hit info is built from that set and stored in the definition. The range
      // check runs only on the Area path.
      if (meshhitInfo.Code != MeshPointCode.Area)
      {
        var collection = new HashSet<int>(facets);
        meshhitInfo = new MeshHitInfoInternal(meshhitInfo.HitPoint,
          meshhitInfo.FacetIndex,
          meshhitInfo.P0, meshhitInfo.P1, meshhitInfo.P2,
          meshhitInfo.N0, meshhitInfo.N1, meshhitInfo.N2,
          MeshPointCode.Area,
          meshhitInfo.Distance,
          meshhitInfo.Poly,
          collection);
        ((PersistentMeshPointDef)Definition).SetHitInfo(meshhitInfo);
      }
      else
      {
        foreach (var facet in facets)
        {
          AssertFacetOutOfRange(parentFacetCount, facet);

          // AddUnique leaves facets that are already listed in place, so repeated calls with
          // overlapping sets add each index once.
          meshhitInfo.Facets.AddUnique(facet);
        }
      }
      boundBox = Box.Empty;
    }

    public void RemoveFacet(int facet)
    {
      MeshHitInfoInternal.Facets.Remove(facet);
      boundBox = Box.Empty;
    }

    public void RemoveFacets(ICollection<int> facets)
    {
      foreach (var facet in facets)
      {
        MeshHitInfoInternal.Facets.Remove(facet);
      }
      boundBox = Box.Empty;
    }

    public override void Delete()
    {
      // While the undo manager is rolling back, the delete does nothing at all, neither marking
      // the parent nor deleting this point.
      if (!UndoManagerBase.Instance.IsRolling)
      {
        if (!Parent.IsDeleted)
        {
          // The parent mesh is flagged modified only while it still exists.
          Parent.SetModified();
        }
        base.Delete();
      }
    }

    public void MarkDeleted(bool delete)
    {
    }

    public IEnumerable<Point3D> WalkPositions(bool transformFromMaster)
    {
      return MeshPointHelper.WalkPositions(this, MeshHitInfoInternal, transformFromMaster);
    }

    public IEnumerable<Quadruple<Point3D, Point3D, Point3D, Direction>> WalkFacets(bool transformFromMaster)
    {
      return MeshPointHelper.WalkFacets(this, MeshHitInfoInternal, transformFromMaster);
    }

    /// <summary>
    /// Lists every face index of the connected mesh in order, so a mesh with 3 faces gives [0, 1,
    /// 2]; returns null when there is no connected mesh.
    /// </summary>
    public int[] GetAllFacets()
    {
      var display = GraphicsSceneContext.GetMeshDisplay(Parent);
      var connectedMesh = display.ConnectedMesh;
      int[] facets = null;
      if (!(connectedMesh is null))
      {
        facets = new int[connectedMesh.Faces.Count];
        for (int i = 0; i < connectedMesh.Faces.Count; i++)
        {
          facets[i] = i;
        }
      }
      return facets;
    }

    public bool HasColorOverride(out Color? color)
    {
      // The helper receives the cache fields by ref, so it can update the cached flag and color
      // that are then returned.
      MeshPointHelper.HasColorOverride(this, ref updateState, ref hasColorOverride, ref colorOverride, out color);
      return hasColorOverride;
    }

    #region reference creation

    public IMeshPoint CreateCopy()
    {
      return CreateCopy(this);
    }

    public static IMeshPoint CreateCopy(IPersistentMeshPoint persistenMeshPoint)
    {
      var occ = persistenMeshPoint as IPersistentMeshPointOcc;
      if (!(occ is null))
      {
        var master = occ.Master;
      }
      // For an occurrence, the copy is first made at master level and then mapped back to the
      // matching occurrence of the copy.
      var copy = Create(persistenMeshPoint);
      if (!(occ is null))
      {
        copy = Occurrence.GetEquivalentOccurrence(persistenMeshPoint, copy);
      }

      return copy;
    }

    #endregion

    #region IMeshPoint
    public bool TryGetFacetsCenter(bool getNormal, 
      out Point3D center, 
      out Vector normal)
    {
      return MeshPoint.TryGetFacetsCenter(this, getNormal, out center, out normal);
    }

    /// <summary>
    /// ResetBoundingBox runs first, so a box cached before the definition or parent master changed
    /// is discarded before the emptiness check.
    /// </summary>
    public Box GetBoundingBox(Matrix trans)
    {
      ResetBoundingBox();
      if (boundBox.IsEmpty)
      {
        bool empty = false;
        // Positions are walked with transformFromMaster set, so the cached box is in master
        // coordinates; each position widens the box.
        foreach (var point in WalkPositions(true))
        {
          boundBox = boundBox + point;
          empty = true;
        }

        // When the walk yields no positions, the box falls back to that of the hit-point curve,
        // which is also in master coordinates.
        if (!empty)
        {
          boundBox = HitPointCurve.GetBoundingBox(Matrix.Identity);
        }
      }

      // The caller's matrix is applied to the cached box on every call and is never stored, so
      // different matrices can share one cache.
      return trans * boundBox;
    }

    /// <summary>
    /// Moves the point to a new hit: its parent mesh, hit info and hit point curve (kept in the definition, which
    /// backs up its state first), as MeshPoint.Update does.
    /// </summary>
    public void Update(IEvaluation parent, MeshHitInfoInternal info, ITrimmedCurve hitPoint)
    {
      base.Parent = parent;
      ((PersistentMeshPointDef)Definition).SetHitInfo(info);
      ((PersistentMeshPointDef)Definition).SetHitPointCurve(hitPoint);
      // The new hit info and curve make the cached box stale.
      boundBox = Box.Empty;
    }

    public IMeshPoint ConvertToAreaMeshPoint()
    {
      return MeshPoint.CreateAreaMeshPoint(this);
    }

    public IPersistentMeshPoint CreatePersistentMeshPoint()
    {
      return this;
    }
    #endregion

    #region geometric members

    public bool TryGetGeometry(out IGeometry geometry)
    {
      // Uses the transformed curve, so the geometry is in master coordinates; a null curve makes
      // this return false.
      geometry = HitPointCurve.Curve;
      return geometry != null;
    }

    TGeometry IGeometric.GetGeometry<TGeometry>()
    {
      IGeometry geometry;
      // A geometry of another type gives null through the as cast, the same as having no geometry.
      if (TryGetGeometry(out geometry))
        return geometry as TGeometry;
      return default(TGeometry);
    }

    bool IGeometric.IsGeometry<TGeometry>()
    {
      IGeometry geometry;
      return TryGetGeometry(out geometry) && geometry is TGeometry;
    }

    /// <summary>
    /// All four moniker members go to GetMoniker&lt;IGeometric&gt;; the target forms use the given
    /// source context, the others this point's own Context.
    /// </summary>
    IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
    {
      return GetMoniker<IGeometric>(sourceContext);
    }

    IMoniker<IGeometric> IGeometric.Moniker
    {
      get { return GetMoniker<IGeometric>(Context); }
    }

    IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
    {
      get { return GetMoniker<IGeometric>(Context); }
    }

    IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
    {
      return GetMoniker<IGeometric>(sourceContext);
    }
    #endregion

    private void ResetBoundingBox()
    {
      // The parent's state is read from its master, so changes to the master mesh also clear the
      // box for occurrences.
      var parentState = Occurrence.GetMaster(Parent).Definition.UpdateState;
      var state = Definition.UpdateState;
      if (oldUpdateState != state || parentUpdateState != parentState)
      {
        boundBox = Box.Empty;
      }
      // Both states are recorded after the check, so an unchanged state on the next call keeps the
      // cached box.
      parentUpdateState = parentState;
      oldUpdateState = state;
    }
  }
}
