/*
 * Represents the conical datum feature as seen through a transform instance. It answers cone and
 * definition queries by forwarding them to the master, and builds further nested occurrences of
 * itself.
 */
namespace OblaLio
{
    public class ConicalSurfaceDatumFeatureOcc : DatumFeatureOcc, IConicalSurfaceDatumFeature, IDatumFeature, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumFeature>, IHasLayer, IHasVisibility, IOccurrence<IConicalSurfaceDatumFeature>, IOccurrence, IHasMoniker<IOccurrence>
    {
        public ConicalSurfaceDatumFeatureOcc(ITransformInstance instance, IDatumFeature original)
            : base(instance, original)
        {
        }

        public bool TryGetSimulatedDatum(out OblaLio.Geometry.ICone cone)
        {
            // The cone comes from the master as is; no instance transform is applied in this
            // method.
            return this.Master.TryGetSimulatedDatum(out cone);
        }

        public IConicalSurfaceDatumFeatureDef Definition
        {
            get
            {
                return this.Master.Definition;
            }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Passes this occurrence as the original, so a nested instance chains onto it rather
            // than onto the master directly.
            return new ConicalSurfaceDatumFeatureOcc((ITransformInstance)(object)instance, this);
        }

        public new IConicalSurfaceDatumFeature Original
        {
            get
            {
                return (IConicalSurfaceDatumFeature)base.Original;
            }
        }

        /// <summary>
        /// Retypes the base master so the cone and definition queries above can reach the conical
        /// interface.
        /// </summary>
        public new IConicalSurfaceDatumFeature Master
        {
            get
            {
                return (IConicalSurfaceDatumFeature)base.Master;
            }
        }
    }
}
