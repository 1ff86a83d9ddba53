/*
 * Presents one U or V curve of a UV sketch as seen through a transform instance. The direction,
 * the index and the implicit evaluation index are all read straight from Master. So every
 * occurrence of one master curve reports the same values, whatever its transform.
 */
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    internal class UVSketchCurveOcc : SketchCurveOccBase, IUVSketchCurveOcc, IOccurrence<IUVSketchCurve>
    {
        public UVSketchCurveOcc(ITransformInstance instance, IUVSketchCurve original) : base(instance, original)
        {
        }

        public override IOccurrence CreateOccurrence(IInstance instance) => new UVSketchCurveOcc((ITransformInstance)instance, this);

        // Change IMoniker code to use IUVSketchCurve

        public IMoniker<IUVSketchCurve> Moniker => GetMoniker<IUVSketchCurve>(Context);

        public IMoniker<IUVSketchCurve> GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IUVSketchCurve>(sourceContext);

        // Covariant interface methods

        IUVSketchCurve IOccurrence<IUVSketchCurve>.Original => Original;

        public new IUVSketchCurve Master => (IUVSketchCurve)base.Master;

        public new IUVSketchCurve Original => (IUVSketchCurve)base.Original;

        IUVSketchCurve IOccurrence<IUVSketchCurve>.Master => Master;

        /// <summary>
        /// The non-generic interface gets the same pair index, cast to System.IComparable.
        /// </summary>
        System.IComparable IHasImplicitEvalIndex.ImplicitEvalIndex => (System.IComparable)ImplicitEvalIndex;

        /// <summary>
        /// Hides the base member and reads the master through the generic interface, so the pair is
        /// not affected by the instance.
        /// </summary>
        new public Collections.Pair<UorV, int> ImplicitEvalIndex => ((IHasImplicitEvalIndex<Collections.Pair<UorV, int>>)Master).ImplicitEvalIndex;

        public UorV UorV => Master.UorV;

        public int Index => Master.Index;

        /// <summary>
        /// Narrows Parent to IUVCurveSketch on read. The setter hands the value to the base
        /// property without a cast.
        /// </summary>
        public new IUVCurveSketch Parent
        {
            get => (IUVCurveSketch)base.Parent;
            set => base.Parent = value;
        }
    }
}
