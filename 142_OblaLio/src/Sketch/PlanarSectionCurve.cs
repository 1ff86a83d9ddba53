/*
 * A section curve of a planar section sketch, identified within its sketch by a FaceAndIndex key.
 * Ordering and monikers are built from that key, and its occurrences are PlanarSectionCurveOcc
 * objects.
 */
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    public class PlanarSectionCurve : SectionCurve, IPlanarSectionCurve
    {
        internal PlanarSectionCurve(PlanarSectionSketch parent, FaceAndIndex index)
            : base(parent, index) { }

        public new IPlanarSectionSketch Parent
        {
            get
            {
                return (IPlanarSectionSketch)base.Parent;
            }
        }

        /// <summary>
        /// The other curve is reduced to its master first, so an occurrence is ordered by its
        /// master's key; the cast throws if that master is not a PlanarSectionCurve.
        /// </summary>
        public int CompareFaceAndIndexToOther(IPlanarSectionCurve other)
        {
            other = Occurrence.GetMaster<IPlanarSectionCurve>(other);
            return this.FaceAndIndex.CompareTo(((PlanarSectionCurve)other).FaceAndIndex);
        }

        /// <summary>
        /// Chains the parent sketch's target moniker with this curve's key, so resolving it finds
        /// the sketch first and then the curve within it.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new PlanarSectionCurveMoniker<TEvaluation>(((PlanarSectionSketch)this.Parent).GetTargetMoniker(sourceContext), this.FaceAndIndex);
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new PlanarSectionCurveOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Any object that is not a PlanarSectionCurve arrives at the typed Equals overload as
        /// null.
        /// </summary>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as PlanarSectionCurve);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public IMoniker<IPlanarSectionCurve> Moniker
        {
            get
            {
                return this.GetMoniker<IPlanarSectionCurve>(this.Context);
            }
        }

        public IMoniker<IPlanarSectionCurve> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarSectionCurve>(sourceContext);
        }
    }
}
