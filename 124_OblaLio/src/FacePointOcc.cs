using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A face point as it appears inside a transformed instance: its position is the master's,
    /// mapped by TransformFromMaster; its colour follows the occurrence of its face.
    /// </summary>
    public class FacePointOcc : TransformOcc, IFacePointOcc
    {
        public FacePointOcc(ITransformInstance instance, IFacePoint original)
            : base(instance, original)
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new FacePointOcc((ITransformInstance)instance, this);
        }

        public new IFacePoint Original
        {
            get { return (IFacePoint)base.Original; }
        }

        public new IFacePoint Master
        {
            get { return (IFacePoint)base.Master; }
        }

        public new IDesignFace Parent
        {
            get { return (IDesignFace)base.Parent; }
            // An occurrence's parent comes from its instance and cannot be reassigned.
            set { throw ErrorNotSupported; }
        }

        public Point3D Point
        {
            get { return TransformFromMaster * Master.Point; }
        }

        public FacePointType Type
        {
            get { return Master.Type; }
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

        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = new PointGeometryCurve(Point);
            return true;
        }

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            IGeometry geometry;
            return TryGetGeometry(out geometry) ? geometry as TGeometry : null;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return ((IGeometric)Master).IsGeometry<TGeometry>();
        }

        public Box GetBoundingBox(Matrix trans)
        {
            return new Box(trans * Point);
        }

        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry)
        {
            boundedGeometry = new PointGeometryCurve(Point);
            return true;
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            extremePoint = Point;
            return true;
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            extremePoint = Point;
            return true;
        }

        public Point3D ProjectPoint(Point3D point)
        {
            return Point;
        }

        public bool ContainsPoint(Point3D point)
        {
            return Point == point;
        }

        IGeometric IGeometricOcc.Original { get { return Original; } }
        IGeometric IGeometricOcc.Master { get { return Master; } }
        IGeometric IOccurrence<IGeometric>.Original { get { return Original; } }
        IGeometric IOccurrence<IGeometric>.Master { get { return Master; } }
        IBoundedGeometric IBoundedGeometricOcc.Original { get { return Original; } }
        IBoundedGeometric IBoundedGeometricOcc.Master { get { return Master; } }
        IBoundedGeometric IOccurrence<IBoundedGeometric>.Original { get { return Original; } }
        IBoundedGeometric IOccurrence<IBoundedGeometric>.Master { get { return Master; } }

        IHasColor IHasLinkedColor.ColorDeterminant
        {
            get { return (IHasColor)GetOccurrence<IEvaluation>((IEvaluation)((IHasLinkedColor)Original).ColorDeterminant); }
        }

        bool IHasLinkedColor.SetColorOnDeterminant
        {
            get { return ((IHasLinkedColor)Master).SetColorOnDeterminant; }
        }
    }
}
