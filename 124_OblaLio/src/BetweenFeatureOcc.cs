/*
 * Occurrence form of the between feature: it creates nested occurrences from transform instances
 * and forwards labels and the definition to its master, so changes made through any occurrence
 * land on the shared master.
 */
namespace OblaLio
{
    public class BetweenFeatureOcc : FeatureOcc, IBetweenFeature
    {
        public BetweenFeatureOcc(ITransformInstance instance, IFeature original) : base(instance, original)
        { }

        // IBetweenFeature members
        public string FromLabel
        {
            // Reads and writes go to the master, so the master's label checks also apply here.
            get { return Master.FromLabel; }
            set { Master.FromLabel = value; }
        }

        public string ToLabel
        {
            get { return Master.ToLabel; }
            set { Master.ToLabel = value; }
        }

        public IBetweenFeatureDef Definition
        { get { return Master.Definition; } }

        // FeatureOcc specific override
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Nesting keeps this occurrence as the original, so occurrences can be chained through
            // several instances.
            return new BetweenFeatureOcc((ITransformInstance)instance, this);
        }

        //IOccurrence<IBetweenFeature> members
        public new IBetweenFeature Original { get { return (IBetweenFeature)base.Original; } }

        /// <summary>
        /// The cast assumes the base master is always a between feature, which holds as long as
        /// occurrences are built only from one.
        /// </summary>
        public new IBetweenFeature Master { get { return (IBetweenFeature)base.Master; } }
    }
}
