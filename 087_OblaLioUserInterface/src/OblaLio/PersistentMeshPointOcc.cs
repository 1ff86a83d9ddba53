/*
 * Presents a master persistent mesh point as it appears under one instance's placement, reading
 * through Master and mapping position-like values with TransformFromMaster on each access. Points,
 * normals, the plane, the hit curve, geometry and bounding boxes are transformed. Codes, indices,
 * distance, facet sets and the polygon array come straight from the master. Calls that change
 * state (adding or removing facets, marking deleted, Update) are forwarded, so they change the
 * master rather than anything held here.
 */
namespace OblaLio
{
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using System.Collections.Generic;
    using System.Drawing;

    public class PersistentMeshPointOcc : TransformOcc, IPersistentMeshPointOcc, IPersistentMeshPoint, IMeshPoint, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IGeometric, IHasMoniker<IGeometric>, OblaLio.Geometry.IBounded, IClip, IOccurrence<IPersistentMeshPoint>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc, IOccurrence<IGeometric>
    {
        /// <summary>
        /// Instance and master go to the base occurrence, which supplies TransformFromMaster,
        /// Master, Original and Context for every member below.
        /// </summary>
        public PersistentMeshPointOcc(ITransformInstance instance, IPersistentMeshPoint eval) : base(instance, eval)
        {
        }

        public IPersistentMeshPoint Original =>
            ((IPersistentMeshPoint) base.Original);

        public IPersistentMeshPoint Master =>
            ((IPersistentMeshPoint) base.Master);

        /// <summary>
        /// Wraps this occurrence, not its master, under the new instance, so the new copy's
        /// placement stacks on top of this one.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance) => 
            new PersistentMeshPointOcc((ITransformInstance) instance, this);

        public IMesh Parent
        {
            get => 
                ((IMesh) base.Parent);
            // The parent comes from the master, so it cannot be reassigned through a copy.
            set => 
                throw Occurrence.ErrorNotSupported;
        }

        public MeshPointCode Code =>
            ((IMeshPoint) this.Master).Code;

        /// <summary>
        /// Builds a new trimmed curve on every read by pairing the master's curve with this copy's
        /// transform.
        /// </summary>
        public ITrimmedCurve HitPointCurve =>
            OblaLio.Geometry.TrimmedCurve.Create(((IMeshPoint) this.Master).HitPointCurve, this.TransformFromMaster);

        public IPlane Plane =>
            ((IMeshPoint) this.Master).Plane.CreateTransformedCopy(this.TransformFromMaster);

        public Point3D HitPoint =>
            this.TransformFromMaster * ((IMeshPoint) this.Master).HitPoint;

        /// <summary>
        /// Facet indices point into the master mesh, so placement leaves them unchanged.
        /// </summary>
        public int FacetIndex =>
            ((IMeshPoint) this.Master).FacetIndex;

        public Point3D P0 =>
            this.TransformFromMaster * ((IMeshPoint) this.Master).P0;

        public Point3D P1 =>
            this.TransformFromMaster * ((IMeshPoint) this.Master).P1;

        public Point3D P2 =>
            this.TransformFromMaster * ((IMeshPoint) this.Master).P2;

        public Direction N0 =>
            this.TransformFromMaster * ((IMeshPoint) this.Master).N0;

        public Direction N1 =>
            this.TransformFromMaster * ((IMeshPoint) this.Master).N1;

        public Direction N2 =>
            this.TransformFromMaster * ((IMeshPoint) this.Master).N2;

        public double Distance =>
            ((IMeshPoint) this.Master).Distance;

        /// <summary>
        /// Returned as stored on the master, without mapping through TransformFromMaster.
        /// </summary>
        public Point3D[] Poly =>
            ((IMeshPoint) this.Master).Poly;

        public ICollection<int> Facets =>
            ((IMeshPoint) this.Master).Facets;

        public MeshHitInfoInternal MeshHitInfoInternal =>
            ((IMeshPoint) this.Master).MeshHitInfoInternal;

        public bool IsReversed =>
            ((IGeometric) this.Master).IsReversed;

        /// <summary>
        /// Same behaviour as the public Parent, so callers holding only an IMeshPoint see identical
        /// results.
        /// </summary>
        IMesh IMeshPoint.Parent
        {
            get => 
                ((IMesh) base.Parent);
            set => 
                throw Occurrence.ErrorNotSupported;
        }

        IPersistentMeshPoint IOccurrence<IPersistentMeshPoint>.Original =>
            ((IPersistentMeshPoint) base.Original);

        /// <summary>
        /// The IGeometric views reuse the typed Original and Master, which are mesh points and
        /// therefore also geometric.
        /// </summary>
        IGeometric IOccurrence<IGeometric>.Original =>
            this.Original;

        IPersistentMeshPoint IOccurrence<IPersistentMeshPoint>.Master =>
            ((IPersistentMeshPoint) base.Master);

        IGeometric IOccurrence<IGeometric>.Master =>
            this.Master;

        public void AddFacet(int facet)
        {
            ((IMeshPoint) this.Master).AddFacet(facet);
        }

        public void AddFacets(ICollection<int> facets)
        {
            ((IMeshPoint) this.Master).AddFacets(facets);
        }

        public void AddFacetsWithUniqueCheck(ICollection<int> facets)
        {
            ((IMeshPoint) this.Master).AddFacetsWithUniqueCheck(facets);
        }

        /// <summary>
        /// The copy is made on the master, then GetEquivalentOccurrence maps it back to the
        /// matching occurrence under this copy's instance.
        /// </summary>
        public IMeshPoint CreateCopy() => 
            base.GetEquivalentOccurrence<IMeshPoint>(((IMeshPoint) this.Master).CreateCopy());

        public int[] GetAllFacets() => 
            ((IMeshPoint) this.Master).GetAllFacets();

        /// <summary>
        /// The caller's matrix is combined with this copy's placement and passed to the master,
        /// so the placement applies before transf.
        /// </summary>
        public OblaLio.Geometry.Box GetBoundingBox(Matrix transf) => 
            ((OblaLio.Geometry.IBounded) this.Master).GetBoundingBox(transf * this.TransformFromMaster);

        /// <summary>
        /// Lazily yields the master's facets; the master sequence is walked again on each
        /// enumeration.
        /// </summary>
        public IEnumerable<Quadruple<Point3D, Point3D, Point3D, Direction>> WalkFacets(bool transformFromMaster)
        {
            foreach (Quadruple<Point3D, Point3D, Point3D, Direction> facet in ((IMeshPoint) this.Master).WalkFacets(transformFromMaster))
            {
                // Tuples pass through untouched when the caller asked for untransformed data or
                // the placement is the identity, skipping needless matrix work.
                if (!transformFromMaster || this.TransformFromMaster.IsIdentity)
                {
                    yield return facet;
                    continue;
                }
                // Each of the three corners and the normal is mapped on its own; with a
                // translation of (1,0,0), a corner at (0,0,0) comes out at (1,0,0).
                Point3D first = this.TransformFromMaster * facet.First;
                Point3D second = this.TransformFromMaster * facet.Second;
                Point3D three = this.TransformFromMaster * facet.Third;
                Direction fourth = this.TransformFromMaster * facet.Fourth;
                Quadruple<Point3D, Point3D, Point3D, Direction> quadruple = new Quadruple<Point3D, Point3D, Point3D, Direction>(first, second, three, fourth);
                yield return quadruple;
            }
        }

        public bool HasColorOverride(out Color? color) => 
            ((IMeshPoint) this.Master).HasColorOverride(out color);

        public void MarkDeleted(bool delete)
        {
            ((IMeshPoint) this.Master).MarkDeleted(delete);
        }

        public void RemoveFacet(int facet)
        {
            ((IMeshPoint) this.Master).RemoveFacet(facet);
        }

        public void RemoveFacets(ICollection<int> facets)
        {
            ((IMeshPoint) this.Master).RemoveFacets(facets);
        }

        /// <summary>
        /// Passes this occurrence, not the master, to the shared helper, so the helper works
        /// through this copy's members.
        /// </summary>
        public bool TryGetFacetsCenter(bool getNormal, out Point3D center, out Vector normal) => 
            MeshPoint.TryGetFacetsCenter(this, getNormal, out center, out normal);

        public IMeshPoint ConvertToAreaMeshPoint()
        {
            // Like TryGetFacetsCenter, the area point is built from this occurrence rather than
            // from its master.
            return MeshPoint.CreateAreaMeshPoint(this);
        }

        public void Update(IEvaluation parent, MeshHitInfoInternal info, ITrimmedCurve hitPoint)
        {
            ((IMeshPoint) this.Master).Update(parent, info, hitPoint);
        }

        public IEnumerable<Point3D> WalkPositions(bool transformFromMaster)
        {
            // Same choice as in WalkFacets: raw positions when untransformed data is asked for or
            // the placement is the identity, otherwise each point is mapped.
            if (!transformFromMaster || this.TransformFromMaster.IsIdentity)
            {
                foreach (Point3D point in ((IMeshPoint) this.Master).WalkPositions(transformFromMaster))
                {
                    yield return point;
                }
            }
            else
            {
                foreach (Point3D point in ((IMeshPoint) this.Master).WalkPositions(transformFromMaster))
                {
                    yield return this.TransformFromMaster * point;
                }
            }
        }

        /// <summary>
        /// Already persistent, so the occurrence is its own answer.
        /// </summary>
        public IPersistentMeshPoint CreatePersistentMeshPoint() => 
            this;

        public bool TryGetGeometry(out OblaLio.Geometry.IGeometry geometry)
        {
            // If the master has no geometry, the out value is whatever the master set and false is
            // returned.
            if (!((IGeometric) this.Master).TryGetGeometry(out geometry))
            {
                return false;
            }
            geometry = geometry.CreateTransformedCopy(this.TransformFromMaster);
            // Reports failure when the transformed copy comes back null, even though the master
            // had geometry.
            return (geometry != null);
        }

        TGeometry IGeometric.GetGeometry<TGeometry>()
        {
            TGeometry local = ((IGeometric) this.Master).GetGeometry<TGeometry>();
            // A missing master geometry stays default rather than being transformed.
            return (((local != null) ? ((TGeometry) local.CreateTransformedCopy(this.TransformFromMaster)) : default(TGeometry)));
        }

        /// <summary>
        /// Placement does not change the kind of geometry, so the type test goes straight to the
        /// master.
        /// </summary>
        bool IGeometric.IsGeometry<TGeometry>() => 
            ((IGeometric) this.Master).IsGeometry<TGeometry>();

        /// <summary>
        /// Both Moniker views resolve against this occurrence's own Context.
        /// </summary>
        IMoniker<IGeometric> IGeometric.Moniker =>
            this.GetMoniker<IGeometric>(base.Context);

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker =>
            this.GetMoniker<IGeometric>(base.Context);

        /// <summary>
        /// GetTargetMoniker resolves against the caller's context instead of base.Context.
        /// </summary>
        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext) => 
            this.GetMoniker<IGeometric>(sourceContext);

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext) => 
            this.GetMoniker<IGeometric>(sourceContext);
    }
}
