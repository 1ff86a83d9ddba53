/*
 * Presents a UV curve sketch as seen through a transform instance. Identity queries, such as the
 * face and single curves, go through Original and are mapped into this context with GetOccurrence.
 * Geometric queries go to Master, and their results are carried into parent space by
 * TransformFromMaster.
 */
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    internal class UVCurveSketchOcc : SketchCurveContainerOccBase, ISketchCurveContainerOcc, IUVCurveSketchOcc, IOccurrence<IUVCurveSketch>
    {
        public UVCurveSketchOcc(ITransformInstance instance, IUVCurveSketch original) : base(instance, original)
        {
        }

        /// <summary>
        /// Passes this occurrence as the original, so an occurrence of an occurrence chains one
        /// transform instance onto the next.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance) => new UVCurveSketchOcc((ITransformInstance)instance, this);

        // Change IMoniker code to use IUVCurveSketch

        public IMoniker<IUVCurveSketch> Moniker => GetMoniker<IUVCurveSketch>(Context);

        public IMoniker<IUVCurveSketch> GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IUVCurveSketch>(sourceContext);

        // Covariant interface methods

        IUVCurveSketch IOccurrence<IUVCurveSketch>.Original => Original;

        public new IUVCurveSketch Master => (IUVCurveSketch)base.Master;

        public new IUVCurveSketch Original => (IUVCurveSketch)base.Original;

        IUVCurveSketch IOccurrence<IUVCurveSketch>.Master => Master;

        public INominalFace Face => GetOccurrence(Original.Face);

        public new INominalFace Parent
        {
            get => (INominalFace)base.Parent;
            set => base.Parent = (IEvaluation)value;
        }


        /// <summary>
        /// Both curves are reduced to their masters before the master sketch is queried. On
        /// success, the master-space point is moved by TransformFromMaster. On failure, the out
        /// value is whatever the master call left in it.
        /// </summary>
        public bool TryGetCommonPoint(IUVSketchCurve curve1, IUVSketchCurve curve2, out Point3D point)
        {

            // Need to use masters, because this operation might not be feasible on non axis aligned occurrences

            if (Master.TryGetCommonPoint(Occurrence.GetMaster<IUVSketchCurve>(curve1), Occurrence.GetMaster<IUVSketchCurve>(curve2), out point))
            {

                // Transform point into parent local space

                point = TransformFromMaster * point;

                return true;
            }

            return false;
        }

        /// <summary>
        /// GetUVCurve returns the curve occurrence reached through Original, whereas
        /// GetUVTrimmedCurve builds new geometry from the master's trimmed curve moved by
        /// TransformFromMaster.
        /// </summary>
        public IUVSketchCurve GetUVCurve(Collections.Pair<UorV, int> index) => GetOccurrence(Original.GetUVCurve(index));

        public ITrimmedCurve GetUVTrimmedCurve(Collections.Pair<UorV, int> index) => TrimmedCurve.Create(Master.GetUVTrimmedCurve(index), TransformFromMaster);

        /// <summary>
        /// Answered by the master alone, with no transform applied to the index or the result.
        /// </summary>
        public bool IsUVCurveOnSurface(Collections.Pair<UorV, int> index) => Master.IsUVCurveOnSurface(index);
    }
}
