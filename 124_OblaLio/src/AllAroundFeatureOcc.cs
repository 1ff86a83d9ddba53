/*
 * Presents an all around feature as an occurrence under a transform instance, taking its
 * definition from the master and exposing the base Original and Master as all around features.
 */
namespace OblaLio
{
    public class AllAroundFeatureOcc : FeatureOcc, IAllAroundFeature
    {
        public AllAroundFeatureOcc(ITransformInstance instance, IFeature original) : 
            base(instance, original) { }

        public IAllAroundFeatureDef Definition => Master.Definition;

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The cast throws if the instance is not an ITransformInstance.
            return new AllAroundFeatureOcc((ITransformInstance)instance, this);
        }

        public new IAllAroundFeature Original => (IAllAroundFeature)base.Original;
        public new IAllAroundFeature Master => (IAllAroundFeature)base.Master;
    }
}
