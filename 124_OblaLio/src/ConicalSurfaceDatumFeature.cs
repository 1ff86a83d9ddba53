/*
 * Builds a datum feature from a face whose geometry is a cone, and serves that cone and a datum
 * axis derived from it. TryCreate works on the master face. It finds or creates that face's
 * feature, then labels and evaluates a new definition in the root part master. If the face was an
 * occurrence, it maps the result back to that occurrence. The cone and the axis are computed
 * lazily and cached in two fields, and Update clears both so the next query recomputes them.
 * CreateOccurrence wraps this master in ConicalSurfaceDatumFeatureOcc.
 */
using System.Linq;

namespace OblaLio
{
    public class ConicalSurfaceDatumFeature : DatumFeature, IConicalSurfaceDatumFeature, IDatumFeature, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumFeature>, IHasLayer, IHasVisibility
    {
        private OblaLio.Geometry.ICone cachedCone;

        private IDatumAxis cachedDatumAxis;

        public static bool TryCreate(INominalFace nominalFace, out IConicalSurfaceDatumFeature conicalSurfaceDatumFeature)
        {
            Argument.IsNotNull("nominalFace", nominalFace);
            conicalSurfaceDatumFeature = null;
            // Faces without cone geometry are rejected before any feature lookup, label or
            // definition is produced.
            if (nominalFace == null || nominalFace.GetGeometry<OblaLio.Geometry.ICone>() == null)
            {
                return false;
            }
            IOccurrence occurrence = nominalFace as IOccurrence;
            // Feature lookup and the new definition both use the master face; the occurrence
            // captured above is used only at the end to map the result back.
            INominalFace master = Occurrence.GetMaster<INominalFace>(nominalFace);
            IPart rootPartMaster = Part.GetRootPartMaster(master);
            IFeature feature;
            IConicalSurfaceFeature conicalSurfaceFeature = null;
            // An existing feature on the master face is reused, and one is created only when none
            // is found. A feature of any kind other than a conical surface feature makes the call
            // fail.
            if (!OblaLio.Feature.TryGetFeature(master, out feature, false) && !OblaLio.Feature.TryCreate(master, out feature, false))
            {
                return false;
            }
            conicalSurfaceFeature = feature as IConicalSurfaceFeature;
            if (conicalSurfaceFeature == null)
            {
                return false;
            }
            ConicalSurfaceDatumFeatureDef def = new ConicalSurfaceDatumFeatureDef(rootPartMaster.Definition, LabelGenerator.GetNextLabel(rootPartMaster), conicalSurfaceFeature);
            conicalSurfaceDatumFeature = def.GetEvaluation(rootPartMaster.Context);
            if (occurrence != null)
            {
                // Converts the evaluation made in the root part master's context into the same
                // occurrence context as the input face.
                conicalSurfaceDatumFeature = occurrence.GetEquivalentOccurrence<IConicalSurfaceDatumFeature>(conicalSurfaceDatumFeature);
            }
            return true;
        }

        protected internal ConicalSurfaceDatumFeature(IEvalContext context, IDatumFeatureDef def)
            : base(context, def)
        {
        }

        public IConicalSurfaceDatumFeatureDef Definition
        {
            get
            {
                return (IConicalSurfaceDatumFeatureDef)base.Definition;
            }
        }

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        public override void Update()
        {
            base.Update();
            // Drops the cached geometry after the base update so TryGetSimulatedDatum and
            // TryGetDatumAxis rebuild it on their next call.
            this.cachedCone = null;
            this.cachedDatumAxis = null;
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new ConicalSurfaceDatumFeatureOcc((ITransformInstance)(object)instance, this);
        }

        public override bool TryGetSimulatedDatum(out OblaLio.Geometry.IGeometry geometry)
        {
            OblaLio.Geometry.ICone cone;
            bool found = this.TryGetSimulatedDatum(out cone);
            geometry = cone;
            return found;
        }

        public bool TryGetSimulatedDatum(out OblaLio.Geometry.ICone cone)
        {
            bool found = true;
            base.CheckUpdate();
            if (this.cachedCone == null)
            {
                // A cone is taken only when there is exactly one determinant; with zero or several
                // the cache stays null and false is returned. Once cached, the cone is returned
                // without looking at the determinants again until Update runs.
                if (base.Determinants.Count == 1)
                {
                    INominalFace first = base.Determinants.First<INominalFace>();
                    this.cachedCone = first.GetGeometry<OblaLio.Geometry.ICone>();
                }
                if (this.cachedCone == null)
                {
                    found = false;
                }
            }
            cone = this.cachedCone;
            return found;
        }

        public override bool TryGetDatumAxis(out IDatumAxis datumAxis)
        {
            bool found = true;
            base.CheckUpdate();
            if (this.cachedDatumAxis == null)
            {
                this.cachedDatumAxis = DatumAxisHelper.CreateAxis(this);
                // A null or deleted axis is not cached, so every later call asks DatumAxisHelper
                // again.
                if (this.cachedDatumAxis == null || this.cachedDatumAxis.IsDeleted)
                {
                    this.cachedDatumAxis = null;
                    found = false;
                }
            }
            datumAxis = this.cachedDatumAxis;
            return found;
        }
    }
}
