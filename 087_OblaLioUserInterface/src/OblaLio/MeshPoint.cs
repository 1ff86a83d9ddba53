/*
 * Represents a picked location on a mesh: a vertex, an edge, an edge loop or a set of facets. Each
 * one is stored as a MeshHitInfoInternal plus a point curve, and is attached to the parent's
 * master. The Create overloads build both pieces. Most accessors multiply the stored values by the
 * parent's MasterTransform unless it is the identity. Facet edits change the facet list inside the
 * hit info and clear the cached bounding box, which GetBoundingBox rebuilds on its next call.
 * Static helpers copy, consolidate and merge points, always working through the master of any
 * occurrence.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
	public class MeshPoint : ImplicitEvaluation<IMeshPoint>, IMeshPoint
	{
		/// <summary>
		/// Cached box; Box.Empty means "recompute". Every facet edit and Update resets it, and
		/// GetBoundingBox fills it again from WalkPositions.
		/// </summary>
		private Box boundBox = Box.Empty;
		/// <summary>
		/// This field, hasColorOverride and colorOverride are only written by
		/// MeshPointHelper.HasColorOverride, which receives all three by reference.
		/// </summary>
		private ObjectId updateState = ObjectId.Empty;
		/// <summary>
		/// Kept untransformed; the HitPointCurve property applies the parent's MasterTransform when
		/// reading it.
		/// </summary>
		private OblaLio.Geometry.ITrimmedCurve hitPointCurve;
		private MeshHitInfoInternal info;
		private bool hasColorOverride;
		private Color? colorOverride;
		private bool isDeleted;

		/// <summary>
		/// Edge-loop point. Returns null for an empty edge array. The hit point is the origin with
		/// distance 0, and the parent is swapped for its master.
		/// </summary>
		public static MeshPoint Create(IEvaluation parent, int[] edges, OblaLio.Geometry.Point3D[] poly)
		{
			if (edges.Length == 0)
			{
				return null;
			}

			Point3D originPoint3DEdgeLoop = Point3D.Origin;
			MeshHitInfoInternal infoEdgeLoop = MeshHitInfoInternal.CreateEdgeLoopHitInfo(originPoint3DEdgeLoop, 0, edges, poly);
			ITrimmedCurve trimmedCurveEdgeLoop = OblaLio.Geometry.TrimmedCurve.Create(new PointGeometryCurve(originPoint3DEdgeLoop));

			return new MeshPoint(parent.GetMaster(), infoEdgeLoop, trimmedCurveEdgeLoop);
		}

		/// <summary>
		/// Area point over the given facets. Returns null for an empty array; when hitPoint is
		/// omitted, both the hit info and the curve use the origin.
		/// </summary>
		public static MeshPoint Create(IEvaluation parent, int[] facets, Point3D? hitPoint = null)
		{
			if (facets.Length == 0)
			{
				return null;
			}

			Point3D originPoint3D = hitPoint ?? Point3D.Origin;
			MeshHitInfoInternal info = MeshHitInfoInternal.CreateAreaHitInfo(originPoint3D, 0, facets);
			ITrimmedCurve trimmedCurve = OblaLio.Geometry.TrimmedCurve.Create(new PointGeometryCurve(originPoint3D));

			return new MeshPoint(parent.GetMaster(), info, trimmedCurve);
		}

		/// <summary>
		/// Vertex point. There is no empty-input check, and the hit point and curve both sit at
		/// vertexPoint.
		/// </summary>
		public static MeshPoint Create(IEvaluation parent, int facetIndex, int facetVertexIndex, OblaLio.Geometry.Point3D vertexPoint)
		{
			MeshHitInfoInternal info = MeshHitInfoInternal.CreateVertexHitInfo(vertexPoint, facetIndex, facetVertexIndex);
			ITrimmedCurve trimmedCurve = OblaLio.Geometry.TrimmedCurve.Create(new PointGeometryCurve(vertexPoint));

			return Create(parent.GetMaster(), info, trimmedCurve);
		}

		/// <summary>
		/// Edge point. Full geometry is built only when createFull is true and the parent's mesh
		/// display has a connected mesh. Otherwise the hit info holds only the two indices.
		/// </summary>
		public static MeshPoint Create(IEvaluation parent, int facetIndex, int facetEdgeIndex, bool createFull = false)
		{
			var point = Point3D.Origin;

			MeshDisplay meshDisplay = GraphicsSceneContext.GetMeshDisplay((parent as IMesh).GetMaster());
			MeshHitInfoInternal info = null;
			if (meshDisplay != null && meshDisplay.ConnectedMesh != null && createFull)
			{
				ConnectedMeshFace face = meshDisplay.ConnectedMesh.Faces[facetIndex];

				var code = MeshPointCode.Face;
				// Edge indices map to triangle sides: 0 is V0–V1, 1 is V1–V2, and any other value,
				// such as 5, falls to Edge2 (V2–V0).
				switch (facetEdgeIndex)
				{
					case 0: code = MeshPointCode.Edge0; break;
					case 1: code = MeshPointCode.Edge1; break;
					default: code = MeshPointCode.Edge2; break;
				}

				Point3D p0 = meshDisplay.ConnectedMesh.Vertices[face.V0].Position;
				Point3D p1 = meshDisplay.ConnectedMesh.Vertices[face.V1].Position;
				Point3D p2 = meshDisplay.ConnectedMesh.Vertices[face.V2].Position;

				Point3D hitPoint = Point3D.Origin;

				if (facetEdgeIndex == 0)
				{
					hitPoint = Point3D.GetMidPoint(p0, p1);
				}
				else if (facetEdgeIndex == 1)
				{
					hitPoint = Point3D.GetMidPoint(p1, p2);
				}
				else
				{
					hitPoint = Point3D.GetMidPoint(p2, p0);
				}

				// All three normals take the face normal; distance is 0, and poly and facets are
				// null.
				info = new MeshHitInfoInternal(hitPoint, facetIndex,
					p0, p1, p2, face.Normal, face.Normal, face.Normal, code, 0.0, null, null);
				point = hitPoint;
			}
			else
			{
				info = MeshHitInfoInternal.CreateEdgeHitInfo(facetIndex, facetEdgeIndex);
			}

			// The curve is built at the edge midpoint in the full branch, otherwise at the
			// origin.
			ITrimmedCurve trimmedCurve = OblaLio.Geometry.TrimmedCurve.Create(new PointGeometryCurve(point));

			MeshPoint instance = Create(parent.GetMaster(), info, trimmedCurve);

			return instance;
		}

		public static MeshPoint Create(IEvaluation parent, MeshHitInfoInternal info, ITrimmedCurve trimCurve)
		{
			return new MeshPoint(parent.GetMaster(), info, trimCurve);
		}

		public IMeshPoint CreateCopy()
		{
			return CreateCopy(this);
		}

		/// <summary>
		/// Resolves an occurrence to its master and clones the master's hit info. For a MeshPoint
		/// master it reads the private untransformed curve, because HitPointCurve would bake in
		/// MasterTransform. The curve reference itself is reused. If the input was an occurrence,
		/// the copy is mapped to the equivalent occurrence.
		/// </summary>
		public static IMeshPoint CreateCopy(IMeshPoint meshPoint)
		{
			var meshPointOcc = meshPoint as IMeshPointOcc;
			IMeshPoint meshPointMaster = meshPointOcc == null ? meshPoint : meshPointOcc.Master;

			ITrimmedCurve masterCurve = meshPointMaster is MeshPoint masterPoint ? masterPoint.hitPointCurve : meshPointMaster.HitPointCurve;
			IMeshPoint newMeshPoint = new MeshPoint(meshPointMaster.Parent, meshPointMaster.MeshHitInfoInternal.Clone(), masterCurve);
			if (meshPointOcc != null)
			{
				newMeshPoint = meshPoint.GetEquivalentOccurrence(newMeshPoint);
			}
			return newMeshPoint;
		}

		/// <summary>
		/// On failure, center stays at the double.MaxValue sentinel and normal stays zero. Failure
		/// means an empty or insane box, or a point without a facet list. The center is the
		/// bounding-box center, moved only by TransformFromMaster for occurrences.
		/// </summary>
		public static bool TryGetFacetsCenter(IMeshPoint meshPoint, bool getNormal, out Point3D center, out Vector normal)
		{
			center = new Point3D(double.MaxValue, double.MaxValue, double.MaxValue);
			normal = new Vector();

			IMeshPoint point;
			IPersistentMeshPoint persistentMeshPoint = meshPoint as IPersistentMeshPoint;
			if (persistentMeshPoint != null)
			{
				point = persistentMeshPoint.GetMaster();
			}
			else
			{
				point = meshPoint.GetMaster();
			}

			Box localBox = point.GetBoundingBox(Matrix.Identity);
			if (localBox.IsEmpty || !localBox.IsSane)
			{
				return false;
			}

			// Transform the local box to parent transform
			Matrix transform = meshPoint.Parent.MasterTransform;
			ITransformOcc transOcc = meshPoint.Parent as ITransformOcc;
			if (transOcc != null)
			{
				transform = transOcc.TransformFromMaster * transform;
				localBox = transOcc.TransformFromMaster * localBox;
			}

			// The mesh display is fetched before the facet check below, so it is read even when
			// the method then returns false.
			ConnectedMesh connectedMesh = GraphicsSceneContext.GetMeshDisplay(meshPoint.Parent).ConnectedMesh;

			if (meshPoint.Facets == null)
			{
				return false;
			}

			if (getNormal)
			{
				// Sums unnormalized cross products, so larger facets weigh more. For p1=(0,0,0),
				// p2=(1,0,0), p3=(0,1,0): v=(-1,0,0), w=(1,-1,0), giving n=(0,0,1).
				foreach (int f in meshPoint.Facets)
				{
					int index1 = connectedMesh.Faces[f].V0;
					int index2 = connectedMesh.Faces[f].V1;
					int index3 = connectedMesh.Faces[f].V2;

					Point3D p1 = connectedMesh.Vertices[index1].Position;
					Point3D p2 = connectedMesh.Vertices[index2].Position;
					Point3D p3 = connectedMesh.Vertices[index3].Position;

					Vector v = p1 - p2;
					Vector w = p2 - p3;

					Vector n = Vector.Cross(v, w);

					normal += n;
				}
			}

			// The result is not normalized; when getNormal is false it remains the zero vector.
			normal = transform * normal;
			center = localBox.Center;

			return true;
		}

		public bool TryGetFacetsCenter(bool getNormal, out Point3D center, out Vector normal)
		{
			return TryGetFacetsCenter((IMeshPoint)this, getNormal, out center, out normal);
		}

		/// <summary>
		/// The cache holds the untransformed box, and trans is applied on every call. When no
		/// positions are walked, the point curve's box is used instead.
		/// </summary>
		public Box GetBoundingBox(Matrix trans)
		{
			if (boundBox.IsEmpty)
			{
				bool hasFacets = false;
				foreach (Point3D point in WalkPositions(transformFromMaster: true))
				{
					boundBox = boundBox + point;
					hasFacets = true;
				}

				if (!hasFacets)
				{
					//Fallback for Edge/nodes and node/node intersections
					boundBox = hitPointCurve.GetBoundingBox(Matrix.Identity);
				}
			}

			return trans * boundBox;
		}

		public IMesh Parent
		{
			get => (IMesh)base.Parent;

			set => base.Parent = value;
		}

		public MeshHitInfoInternal MeshHitInfoInternal => info;

		/// <summary>
		/// Returns the stored curve for an identity transform; otherwise it creates a new
		/// transformed curve on each call.
		/// </summary>
		public ITrimmedCurve HitPointCurve
		{
			get
			{
				Matrix transform = this.Parent.MasterTransform;
				if (transform.IsIdentity)
				{
					return hitPointCurve;
				}

				return OblaLio.Geometry.TrimmedCurve.Create(hitPointCurve, transform);
			}
		}

		public MeshDisplay MeshDisplay => GraphicsSceneContext.GetMeshDisplay(Parent);

		/// <summary>
		/// The plane passes through the curve's start point, with N0 from the hit info as its
		/// normal; both are transformed together.
		/// </summary>
		public IPlane Plane
		{
			get
			{
				IPlane plane;
				Matrix transformation = this.Parent.MasterTransform;
				if (transformation.IsIdentity)
				{
					plane = new Plane(hitPointCurve.StartPoint, info.N0);
				}
				else
				{
					plane = new Plane(transformation * hitPointCurve.StartPoint, transformation * info.N0);
				}

				return plane;
			}
		}

		public MeshPointCode Code => info.Code;

		public Point3D HitPoint
		{
			get
			{
				Matrix transformation = this.Parent.MasterTransform;
				if (transformation.IsIdentity)
				{
					return info.HitPoint;
				}

				return transformation * info.HitPoint;
			}
		}

		public int FacetIndex => info.FacetIndex;


		public Point3D P0
		{
			get
			{
				Matrix transformation = this.Parent.MasterTransform;
				if (transformation.IsIdentity)
				{
					return info.P0;
				}

				return transformation * info.P0;
			}
		}

		public Point3D P1
		{
			get
			{
				Matrix transformation = this.Parent.MasterTransform;
				if (transformation.IsIdentity)
				{
					return info.P1;
				}

				return transformation * info.P1;
			}
		}

		public Point3D P2
		{
			get
			{
				Matrix transformation = this.Parent.MasterTransform;
				if (transformation.IsIdentity)
				{
					return info.P2;
				}

				return transformation * info.P2;
			}
		}

		public Direction N0
		{
			get
			{
				Matrix transformation = this.Parent.MasterTransform;
				if (transformation.IsIdentity)
				{
					return info.N0;
				}

				return transformation * info.N0;
			}
		}

		public Direction N1
		{
			get
			{
				Matrix transformation = this.Parent.MasterTransform;
				if (transformation.IsIdentity)
				{
					return info.N1;
				}

				return transformation * info.N1;
			}
		}

		public Direction N2
		{
			get
			{
				Matrix transformation = this.Parent.MasterTransform;
				if (transformation.IsIdentity)
				{
					return info.N2;
				}

				return transformation * info.N2;
			}
		}


		public double Distance
		{
			get
			{
				Matrix transformation = this.Parent.MasterTransform;
				if (transformation.IsIdentity)
				{
					return info.Distance;
				}

				return transformation * info.Distance;
			}
		}


		public Point3D[] Poly => info.Poly;

		/// <summary>
		/// Exposes a read-only view, or null when the hit info has no facet list; SafeGetFacets
		/// then falls back to FacetIndex.
		/// </summary>
		public ICollection<int> Facets
		{
			get
			{
				if (info.Facets == null)
				{
					return null;
				}

				return info.Facets.AsReadOnly();
			}
		}

		/// <summary>
		/// Writes to the underlying list directly, so duplicates are kept, then invalidates the
		/// cached box.
		/// </summary>
		public void AddFacet(int facet)
		{
			info.Facets.Add(facet);
			boundBox = Box.Empty;
		}

		public void AddFacets(ICollection<int> facets)
		{
			info.Facets.AddRange(facets);
			boundBox = Box.Empty;
		}

		/// <summary>
		/// When the code is not Edges, the hit info is replaced by one coded Edges. Its facets are
		/// the passed collection with duplicates dropped by the HashSet. When the code is already
		/// Edges, each facet is appended only if absent.
		/// </summary>
		public void AddFacetsWithUniqueCheck(ICollection<int> facets)
		{
			if (info.Code != MeshPointCode.Edges)
			{
				var tempFacets = new HashSet<int>(facets);
				var mhi = new MeshHitInfoInternal(info.HitPoint, info.FacetIndex,
					info.P0, info.P1, info.P2, info.N0, info.N1, info.N2, MeshPointCode.Edges, info.Distance, info.Poly, tempFacets);
				info = mhi;
			}
			else
			{
				foreach (int f in facets)
				{
					info.Facets.AddUnique(f);
				}
			}

			boundBox = Box.Empty;
		}

		/// <summary>
		/// List removal drops one matching entry; the cached box is reset afterwards.
		/// </summary>
		public void RemoveFacet(int facet)
		{
			info.Facets.Remove(facet);
			boundBox = Box.Empty;
		}

		public void RemoveFacets(ICollection<int> facets)
		{
			foreach (int facet in facets)
			{
				info.Facets.Remove(facet);
			}

			boundBox = Box.Empty;
		}

		/// <summary>
		/// Lets the helper refresh the cached flag and colour through the by-reference fields, then
		/// returns the flag.
		/// </summary>
		public bool HasColorOverride(out Color? color)
		{
			MeshPointHelper.HasColorOverride(this, ref this.updateState, ref this.hasColorOverride, ref this.colorOverride, out color);
			return this.hasColorOverride;
		}

		/// <summary>
		/// Lists every face index of the connected mesh, for example [0,1,2] for three faces.
		/// Returns null without a connected mesh, and ignores this point's own facets.
		/// </summary>
		public int[] GetAllFacets()
		{
			ConnectedMesh connectedMesh = MeshDisplay.ConnectedMesh;
			int[] facets = null;
			if (connectedMesh != null)
			{
				facets = new int[connectedMesh.Faces.Count];
				for (int i = 0; i < connectedMesh.Faces.Count; i++)
				{
					facets[i] = i;
				}
			}

			return facets;
		}

		/// <summary>
		/// True if any mesh point in the selection shares a facet with meshPoint. Entries that are
		/// not mesh points are skipped, and points without facet lists compare by FacetIndex.
		/// </summary>
		public static bool IsSelected(ICollection<IEvaluation> selection, IMeshPoint meshPoint)
		{
			ICollection<int> meshPointFacets = SafeGetFacets(meshPoint);
			foreach (IEvaluation sel in selection)
			{
				IMeshPoint selIpt = sel as IMeshPoint;
				if (selIpt != null)
				{
					if (OblaLio.Collections.CollectionHelper.ContainsAny<int>(SafeGetFacets(selIpt), meshPointFacets))
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Gives a one-element collection of FacetIndex when a point has no facet list, so every
		/// point can be compared by facets.
		/// </summary>
		static ICollection<int> SafeGetFacets(IMeshPoint meshPoint)
		{
			if (meshPoint.Facets == null)
			{
				return CollectionHelper.Collection(meshPoint.FacetIndex);
			}
			else
			{
				return meshPoint.Facets;
			}
		}

		public IEnumerable<Point3D> WalkPositions(bool transformFromMaster)
		{
			return MeshPointHelper.WalkPositions(this, info, transformFromMaster);
		}

		public IEnumerable<Quadruple<Point3D, Point3D, Point3D, Direction>> WalkFacets(bool transformFromMaster)
		{
			return MeshPointHelper.WalkFacets(this, info, transformFromMaster);
		}

		/// <summary>
		/// Returns null for no points and the point itself for one. Otherwise the first point
		/// becomes the result: the same object if it has facets, or else a new area point. Later
		/// points' facets are appended without removing duplicates. The sequence is enumerated up
		/// to three times.
		/// </summary>
		public static IMeshPoint Consolidate(IEnumerable<IMeshPoint> meshPoints)
		{
			if (!meshPoints.Any())
			{
				return null;
			}

			if (OblaLio.Collections.Walk.Count<IMeshPoint>(meshPoints) == 1)
			{
				return meshPoints.GetFirstMember();
			}

			IMeshPoint result = null;
			foreach (IMeshPoint meshPoint in meshPoints)
			{
				if (result == null)
				{
					if (meshPoint.Facets == null)
					{
						result = MeshPoint.CreateAreaMeshPoint(meshPoint);
					}
					else
					{
						result = meshPoint;
					}
				}
				else
				{
					result.AddFacets(SafeGetFacets(meshPoint));
				}
			}

			return result;
		}

		/// <summary>
		/// Builds an area point from the hit point, distance and single FacetIndex of the
		/// untransformed hit info, then maps it to the parent's equivalent occurrence.
		/// </summary>
		internal static IMeshPoint CreateAreaMeshPoint(IMeshPoint meshPoint)
		{
			MeshHitInfoInternal newAreaInfo = MeshHitInfoInternal.CreateAreaHitInfo(meshPoint.MeshHitInfoInternal.HitPoint,
				meshPoint.MeshHitInfoInternal.Distance, meshPoint.FacetIndex);

			ITrimmedCurve curve = OblaLio.Geometry.TrimmedCurve.Create(new PointGeometryCurve(meshPoint.MeshHitInfoInternal.HitPoint));

			IMesh parent = meshPoint.Parent;

			IMeshPoint toReturn = MeshPoint.Create(parent, newAreaInfo, curve);
			
			return parent.GetEquivalentOccurrence(toReturn);
		}

		public enum MergeType
		{
			AddRemove,
			Add,
			Remove
		}

		/// <summary>
		/// Fails when the parents differ or the source has no facet list. The result starts as a
		/// copy of the target, or as an area point if the target has no facets.
		/// </summary>
		public static bool Merge(IMeshPoint target, IMeshPoint source, MergeType mergeType, out IMeshPoint newMeshPoint)
		{
			newMeshPoint = null;

			if (target.Parent != source.Parent)
			{
				return false;
			}

			if (target.Facets == null && source.Facets == null)
			{
				return false;
			}

			if (source.Facets == null)
			{
				return false;
			}

			if (target.Facets == null)
			{
				newMeshPoint = MeshPoint.CreateAreaMeshPoint(target);
			}
			else
			{
				newMeshPoint = CreateCopy(target);
			}

			ICollection<int> targetFacets = SafeGetFacets(target);
			switch (mergeType)
			{
				// Toggle: if the target shares any facet with the source, all source facets are
				// removed, otherwise they are added. For target {1,2}, source {2,3} gives {1},
				// while source {3,4} gives {1,2,3,4}.
				case MergeType.AddRemove:
					if (CollectionHelper.ContainsAny<int>(targetFacets, source.Facets))
					{
						newMeshPoint.RemoveFacets(source.Facets);
					}
					else
					{
						newMeshPoint.AddFacets(source.Facets);
					}
					break;
				case MergeType.Add:
					newMeshPoint.AddFacets(source.Facets);
					break;
				case MergeType.Remove:
					newMeshPoint.RemoveFacets(source.Facets);
					break;
				default:
					break;
			}

			return true;
		}

		/// <summary>
		/// Stores the parent as given; the factories pass the master.
		/// </summary>
		internal MeshPoint(IEvaluation parent, MeshHitInfoInternal info, ITrimmedCurve hitPoint)
			: base(parent)
		{
			this.info = info;
			this.hitPointCurve = hitPoint;
		}

		/// <summary>
		/// Swaps parent, hit info and curve together and clears the box cache so it matches the new
		/// data.
		/// </summary>
		public void Update(IEvaluation parent, MeshHitInfoInternal info, ITrimmedCurve hitPoint)
		{
			this.SetParent(parent);
			this.info = info;
			this.hitPointCurve = hitPoint;
			this.boundBox = Box.Empty;
		}

		/// <summary>
		/// Runs only once until MarkDeleted resets the flag. It drops edge data for Edges points
		/// and marks the parent modified, except during an undo roll or when the parent is already
		/// deleted.
		/// </summary>
		public override void Delete()
		{
			if (!isDeleted)
			{
				isDeleted = true;
				if (Code == MeshPointCode.Edges && info.Edges != null)
				{
					info.Edges = null;
				}
				if (!UndoManagerBase.Instance.IsRolling && !Parent.IsDeleted)
				{
					Parent.SetModified();
				}
			}
		}

		/// <summary>
		/// Sets the flag only, without the side effects of Delete.
		/// </summary>
		public void MarkDeleted(bool delete)
		{
			isDeleted = delete;
		}

		/// <summary>
		/// A point also counts as deleted once its parent is deleted.
		/// </summary>
		public bool IsDeleted => isDeleted || Parent.IsDeleted;

		/// <summary>
		/// The moniker combines the parent's moniker with this point's hit info.
		/// </summary>
		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
		{
			return new ImplicitMeshPointMoniker<TEvaluation>(((IHasMoniker<IEvaluation>)Parent).Moniker, info);
		}

		/// <summary>
		/// The instance must be an ITransformInstance, otherwise the cast throws.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new MeshPointOcc((ITransformInstance)instance, this);
		}

		public IMeshPoint ConvertToAreaMeshPoint()
		{
			return CreateAreaMeshPoint(this);
		}

		public IPersistentMeshPoint CreatePersistentMeshPoint()
		{
			return PersistentMeshPoint.Create(this);
		}

		public IMoniker<IGeometric> Moniker => this.GetMoniker<IGeometric>(this.Context);

		public IMoniker<IGeometric> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IGeometric>(sourceContext);
		}

		public bool IsReversed => false;

		/// <summary>
		/// Takes the curve from the transformed HitPointCurve, so the geometry follows
		/// MasterTransform.
		/// </summary>
		public bool TryGetGeometry(out IGeometry geometry)
		{
			geometry = HitPointCurve.Curve;
			return geometry != null;
		}

		public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			IGeometry geometry;
			if (TryGetGeometry(out geometry))
			{
				return geometry as TGeometry;
			}
			return null;
		}

		public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			IGeometry geometry;
			return TryGetGeometry(out geometry) && geometry is TGeometry;
		}

	}
}
