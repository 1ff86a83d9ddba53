/*
 * Places a width datum feature inside a transform instance. The median plane and the definition
 * are forwarded from the master unchanged, and this class applies no transform.
 */
using OblaLio.Geometry;


namespace OblaLio
{
    public class WidthDatumFeatureOcc : DatumFeatureOcc, IWidthDatumFeature, IOccurrence<IWidthDatumFeature>
    {
        public WidthDatumFeatureOcc(ITransformInstance instance, IDatumFeature original)
            : base(instance, original)
        {
        }

        /// <summary>
        /// Returns the master's median plane as is, in the master's coordinates.
        /// </summary>
        public bool TryGetSimulatedDatum(out OblaLio.Geometry.IPlane plane)
        {
            return this.Master.TryGetSimulatedDatum(out plane);
        }

        public IWidthDatumFeatureDef Definition
        {
            get
            {
                return this.Master.Definition;
            }
        }

        /// <summary>
        /// A nested occurrence takes this occurrence as its original, so each wrapping adds one
        /// instance level.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new WidthDatumFeatureOcc((ITransformInstance)instance, this);
        }

        public new IWidthDatumFeature Original
        {
            get
            {
                return (IWidthDatumFeature)base.Original;
            }
        }

        public new IWidthDatumFeature Master
        {
            get
            {
                return (IWidthDatumFeature)base.Master;
            }
        }
    }
}
