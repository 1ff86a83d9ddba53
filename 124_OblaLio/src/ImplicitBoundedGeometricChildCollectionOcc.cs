/*
 * Presents a master bounded geometric child collection as a transformed occurrence. Geometric
 * queries move a point into the master's frame with TransformToMaster, ask Master, and bring point
 * results back with TransformFromMaster. Each moniker member calls GetMoniker for the requested
 * interface type, using either Context or the given source context. CreateOccurrence builds a
 * further occurrence of the same type with this one as its original.
 */
namespace OblaLio {
    using OblaLio.Geometry;

    public class ImplicitBoundedGeometricChildCollectionOcc<TChild> : TransformOcc, IBoundedGeometricChildCollectionOcc<TChild>, IEvaluationOcc
        where TChild : class, IBoundedGeometric
    {
        public ImplicitBoundedGeometricChildCollectionOcc(ITransformInstance instance, IEvaluation original)
            : base(instance, original)
        { }

        /// <summary>
        /// The explicit cast throws InvalidCastException if the base object is not a child
        /// collection of TChild; the same holds for Master.
        /// </summary>
        new public IBoundedGeometricChildCollection<TChild> Original { get => (IBoundedGeometricChildCollection<TChild>)base.Original; }
        new public IBoundedGeometricChildCollection<TChild> Master => (IBoundedGeometricChildCollection<TChild>)base.Master;

        new public IMoniker<IBoundedGeometricChildCollection<TChild>> Moniker { get => this.GetMoniker<IBoundedGeometricChildCollection<TChild>>(Context); }
        new public IMoniker<IBoundedGeometricChildCollection<TChild>> GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IBoundedGeometricChildCollection<TChild>>(sourceContext);

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker => this.GetMoniker<IBoundedGeometric>(Context);
        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IBoundedGeometric>(sourceContext);

        /// <summary>
        /// The out value is null whenever false is returned; otherwise the master's geometry is
        /// wrapped, together with TransformFromMaster, in a TransformedBoundedSpatial.
        /// </summary>
        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedSpatial)
        {
            boundedSpatial = null;
            if (Master.TryGetBoundedGeometry(out var masterBoundedSpatial))
            {
                boundedSpatial = new Modeler.TransformedBoundedSpatial(masterBoundedSpatial, TransformFromMaster);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Passing this lets the helper work through this occurrence's transformed members rather
        /// than the master's.
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            return BoundedGeometricHelper.TryGetExtremePoint(this, dir1, dir2, dir3, out extremePoint);
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            return BoundedGeometricHelper.TryGetExtremePoint(this, dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        /// <summary>
        /// Returns Box.Empty when the master has no bounded geometry.
        /// </summary>
        public Box GetBoundingBox(Matrix trans)
        {
            if (TryGetBoundedGeometry(out var boundedSpatial))
            {
                return boundedSpatial.GetBoundingBox(trans);
            }
            return Box.Empty;
        }

        public Point3D ProjectPoint(Point3D point)
        {
            // The projection happens in the master's frame, and the projected point is mapped back
            // into this occurrence's frame.
            return TransformFromMaster * Master.ProjectPoint(TransformToMaster * point);
        }

        public bool ContainsPoint(Point3D point)
        {
            // Only the query point is transformed, because the boolean result holds in either
            // frame.
            return Master.ContainsPoint(TransformToMaster * point);
        }

        /// <summary>
        /// These give the same results as the IBoundedGeometric moniker members above.
        /// </summary>
        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker => this.GetMoniker<IBoundedGeometric>(Context);
        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IBoundedGeometric>(sourceContext);

        IBoundedGeometric IBoundedGeometricOcc.Original => Original;
        IBoundedGeometric IBoundedGeometricOcc.Master => Master;

        IBoundedGeometric IOccurrence<IBoundedGeometric>.Original => Original;
        IBoundedGeometric IOccurrence<IBoundedGeometric>.Master => Master;

        /// <summary>
        /// The cast throws unless the instance is an ITransformInstance.
        /// </summary>
        public override sealed IOccurrence CreateOccurrence(IInstance instance)
            => new ImplicitBoundedGeometricChildCollectionOcc<TChild>((ITransformInstance)instance, this);
    }
}
