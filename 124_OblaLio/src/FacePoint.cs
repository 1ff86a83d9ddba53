using System;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// The characteristic point of a nominal face: the apex of a cone or the centre of a sphere.
    /// The face's body makes it (<see cref="NominalBody.DemandFacePoint"/> keeps one a face); it has
    /// no definition of its own and is found again through its face.
    /// </summary>
    public class FacePoint : ImplicitEvaluation<IFacePoint>, IFacePoint, IHasImplicitEvalIndex<ExtensibleEnum<FacePointType>>
    {
        private readonly SurfaceType surfaceType;

        public FacePoint(INominalFace face)
            : base(face)
        {
            this.surfaceType = ((IHasSurface)((IDesignFace)face).ModelerFace).SurfaceType;
        }

        /// <summary>
        /// Cone and sphere faces have a face point; other faces have none.
        /// </summary>
        public static bool HasFacePoint(INominalFace face)
        {
            SurfaceType type = ((IHasSurface)((IDesignFace)face).ModelerFace).SurfaceType;
            return type == SurfaceType.Cone || type == SurfaceType.Sphere;
        }

        /// <summary>
        /// The surface type of the face when this point was made; the body makes a new point when
        /// the face's surface type changes.
        /// </summary>
        public SurfaceType SurfaceType
        {
            get { return this.surfaceType; }
        }

        public FacePointType Type
        {
            get { return this.surfaceType == SurfaceType.Sphere ? FacePointType.SphereCenter : FacePointType.ConeApex; }
        }

        /// <summary>
        /// The point's type: what its moniker names it by under its face.
        /// </summary>
        public ExtensibleEnum<FacePointType> ImplicitEvalIndex
        {
            get { return Type; }
        }

        IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
        {
            get { return Type; }
        }

        public Point3D Point
        {
            get
            {
                ISurface surface = this.Parent.ModelerFace.Surface;
                if (this.surfaceType == SurfaceType.Sphere)
                    return ((ISphere)surface).Origin;
                return ((ICone)surface).Apex;
            }
        }

        public new IDesignFace Parent
        {
            get { return (IDesignFace)base.Parent; }
            set { base.Parent = value; }
        }

        protected override IMoniker<TOther> GetMoniker<TOther>(IEvalContext sourceContext)
        {
            return new FacePointMoniker<TOther>(((INominalFace)base.Parent).GetTargetMoniker(sourceContext), Type);
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new FacePointOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Deleting does nothing; the point's lifetime follows its face.
        /// </summary>
        public override void Delete()
        {
        }

        public IMoniker<IFacePoint> Moniker
        {
            get { return GetMoniker<IFacePoint>(Context); }
        }

        public IMoniker<IFacePoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFacePoint>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        public bool IsReversed
        {
            get { return false; }
        }

        /// <summary>
        /// A point always has geometry: a point curve at its current position.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = new PointGeometryCurve(this.Point);
            return true;
        }

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            IGeometry geometry;
            return TryGetGeometry(out geometry) ? geometry as TGeometry : null;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            IGeometry geometry;
            return TryGetGeometry(out geometry) && geometry is TGeometry;
        }

        public Box GetBoundingBox(Matrix trans)
        {
            return new Box(trans * this.Point);
        }

        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry)
        {
            boundedGeometry = new PointGeometryCurve(this.Point);
            return true;
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            extremePoint = this.Point;
            return true;
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            extremePoint = this.Point;
            return true;
        }

        /// <summary>
        /// Every point projects onto the single point this is.
        /// </summary>
        public Point3D ProjectPoint(Point3D point)
        {
            return this.Point;
        }

        public bool ContainsPoint(Point3D point)
        {
            return this.Point == point;
        }

        /// <summary>
        /// The colour is read from the face; a colour set on the point is not written to the face.
        /// </summary>
        IHasColor IHasLinkedColor.ColorDeterminant
        {
            get { return this.Parent as IHasColor; }
        }

        bool IHasLinkedColor.SetColorOnDeterminant
        {
            get { return false; }
        }
    }
}
