/*
 * Represents a datum-target-set datum feature through a transform instance. It reads its
 * definition from the master and creates nested occurrences of itself, with Original and Master
 * retyped to the datum-target-set interface.
 */
namespace OblaLio
{
    public class DatumTargetSetDatumFeatureOcc : DatumFeatureOcc, IDatumTargetSetDatumFeature, IDatumFeature, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumFeature>, IHasLayer, IHasVisibility, IOccurrence<IDatumTargetSetDatumFeature>, IOccurrence, IHasMoniker<IOccurrence>
    {
        public DatumTargetSetDatumFeatureOcc(ITransformInstance instance, IDatumFeature original)
            : base(instance, original)
        {
        }

        public IDatumTargetSetDatumFeatureDef Definition
        {
            get
            {
                // The definition is read from the master on every access rather than stored in the
                // occurrence.
                return this.Master.Definition;
            }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // This occurrence is passed as the original of the new one, so instances nest.
            return new DatumTargetSetDatumFeatureOcc((ITransformInstance)(object)instance, this);
        }

        public new IDatumTargetSetDatumFeature Original
        {
            get
            {
                return (IDatumTargetSetDatumFeature)base.Original;
            }
        }

        public new IDatumTargetSetDatumFeature Master
        {
            get
            {
                return (IDatumTargetSetDatumFeature)base.Master;
            }
        }
    }
}
