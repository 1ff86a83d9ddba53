/*
 * An occurrence of a planar section curve under a transform instance. Its typed Original, Master
 * and Parent members only cast the base values, and the explicit interface members hand back those
 * same typed values.
 */
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    public class PlanarSectionCurveOcc : SectionCurveOcc, IPlanarSectionCurveOcc
    {
        public PlanarSectionCurveOcc(ITransformInstance instance, IPlanarSectionCurve original)
            : base(instance, original) { }

        /// <summary>
        /// Nests a further occurrence with this one as its original; the cast fails for any
        /// instance that is not an ITransformInstance.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new PlanarSectionCurveOcc((ITransformInstance)instance, this);
        }

        public IMoniker<IPlanarSectionCurve> Moniker
        {
            get
            {
                // Resolves against this occurrence's own context; GetTargetMoniker does the same
                // against a context the caller passes in.
                return this.GetMoniker<IPlanarSectionCurve>(this.Context);
            }
        }

        public IMoniker<IPlanarSectionCurve> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarSectionCurve>(sourceContext);
        }

        IPlanarSectionCurve IOccurrence<IPlanarSectionCurve>.Original
        {
            get
            {
                return this.Original;
            }
        }

        public new IPlanarSectionCurve Master
        {
            get
            {
                return (IPlanarSectionCurve)base.Master;
            }
        }

        public new IPlanarSectionCurve Original
        {
            get
            {
                return (IPlanarSectionCurve)base.Original;
            }
        }

        IPlanarSectionCurve IOccurrence<IPlanarSectionCurve>.Master
        {
            get
            {
                return this.Master;
            }
        }

        public new IPlanarSectionSketch Parent
        {
            get
            {
                return (IPlanarSectionSketch)base.Parent;
            }
        }

        /// <summary>
        /// Delegates to the master, so the result depends only on the FaceAndIndex keys and not on
        /// this occurrence's instance.
        /// </summary>
        public int CompareFaceAndIndexToOther(IPlanarSectionCurve other)
        {
            return ((ISectionCurve)this.Master).CompareFaceAndIndexToOther(other);
        }
    }
}
