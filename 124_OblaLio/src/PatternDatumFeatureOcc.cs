/*
 * Places a pattern datum feature inside a transform instance. The axis and the definition are
 * forwarded from the master as it reports them, and this class applies no transform.
 */
using OblaLio.Geometry;


namespace OblaLio
{
    public class PatternDatumFeatureOcc : DatumFeatureOcc, IPatternDatumFeature, IOccurrence<IPatternDatumFeature>
    {
        public PatternDatumFeatureOcc(ITransformInstance instance, IDatumFeature original)
            : base(instance, original)
        {
        }

        /// <summary>
        /// Returns the master's axis unchanged, in the master's coordinates.
        /// </summary>
        public bool TryGetSimulatedDatum(out OblaLio.Geometry.ILine axis)
        {
            return this.Master.TryGetSimulatedDatum(out axis);
        }

        public IPatternDatumFeatureDef Definition
        {
            get
            {
                return this.Master.Definition;
            }
        }

        /// <summary>
        /// Nested occurrences use this occurrence as their original, adding one more instance
        /// level.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new PatternDatumFeatureOcc((ITransformInstance)instance, this);
        }

        public new IPatternDatumFeature Original
        {
            get
            {
                return (IPatternDatumFeature)base.Original;
            }
        }

        public new IPatternDatumFeature Master
        {
            get
            {
                return (IPatternDatumFeature)base.Master;
            }
        }
    }
}
