/*
 * Presents an angular dimension seen through a transform instance by forwarding nearly every
 * member to the underlying master dimension. The base members are narrowed to their angular types,
 * and property reads and writes pass straight through to the master. Monikers come from the shared
 * base helper, using either this occurrence's own context or one the caller supplies.
 */
using OblaLio.Geometry;
using Vector = OblaLio.Geometry.Vector;

namespace OblaLio
{
    public class AngularDimensionOcc : DimensionOcc, IAngularDimensionOcc
    {
        public AngularDimensionOcc(ITransformInstance instance, IDimension original) : base(instance, original) { }

        public IMoniker<IAngularDimension> Moniker
        {
            get => GetMoniker<IAngularDimension>(Context);
        }

        /// <summary>
        /// The instance must be an ITransformInstance, or the cast throws InvalidCastException;
        /// passing this as the original lets occurrences nest.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new AngularDimensionOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// A non-null base value that is not an IAngularDimension makes this cast throw.
        /// </summary>
        public new IAngularDimension Master
        {
            get => (IAngularDimension)base.Master;
        }

        public new IAngularDimension Original
        {
            get => (IAngularDimension)base.Original;
        }

        public new IAngularDimensionDef Definition
        {
            get => null;
        }

        /// <summary>
        /// Interface callers get the same moniker as the public property.
        /// </summary>
        IMoniker<IAngularDimension> IHasMoniker<IAngularDimension>.Moniker
        {
            get => Moniker;
        }

        /// <summary>
        /// Unlike Moniker, the context comes from the caller instead of this occurrence.
        /// </summary>
        public IMoniker<IAngularDimension> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IAngularDimension>(sourceContext);
        }

        /// <summary>
        /// Setters write to the master, so every occurrence sharing that master sees the change.
        /// </summary>
        public IDerivedGeometry ItemA { get => Master.ItemA; set => Master.ItemA = value; }
        public IDerivedGeometry ItemB { get => Master.ItemB; set => Master.ItemB = value; }

        public bool BitA { get => Master.BitA; set => Master.BitA = value; }
        public bool BitB { get => Master.BitB; set => Master.BitB = value; }

        /// <summary>
        /// Each overload returns the master's result unchanged; this class adds no transform of its
        /// own.
        /// </summary>
        public IAngularDimensionGeometry CalculateGeometry()
        {
            return Master.CalculateGeometry();
        }
        public IAngularDimensionGeometry CalculateGeometry(DimensionCalculationFlags flags, OblaLio.Geometry.Matrix m1, OblaLio.Geometry.Matrix m2, IAnnotationView view1, IAnnotationView view2, bool trimFirstReference, bool trimSecondReference, OblaLio.Geometry.IPlane plane)
        {
            return Master.CalculateGeometry(flags, m1, m2, view1, view2, trimFirstReference, trimSecondReference, plane);
        }

        public IAngularDimensionGeometry CalculateGeometry(RemapEvaluation RemapReferences)
        {
            return Master.CalculateGeometry(RemapReferences);
        }
    }
}
