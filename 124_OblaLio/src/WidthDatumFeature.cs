/*
 * Creates and evaluates width datum features whose simulated datum is the median plane between two
 * faces. TryCreate requires both master faces to share a root part and have a median plane. It
 * finds or creates a width feature for the pair, wraps it in a labelled definition, evaluates it,
 * and maps the result to the occurrence of the first face. The evaluated datum's Determinants
 * reports the pair only while both faces are alive and still have a median plane. The plane is
 * derived from those determinants and cached until Update.
 */
using OblaLio.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    public class WidthDatumFeature : DatumFeature, IWidthDatumFeature
    {
        /// <summary>
        /// Returns false with a null out value if either face is null, the faces sit in different
        /// root parts, no median plane exists, or no width feature can be found or made.
        /// </summary>
        public static bool TryCreate(INominalFace nominalFace1,
                                     INominalFace nominalFace2,
                                     out IWidthDatumFeature widthDatumFeature)
        {
            Argument.IsNotNull("nominalFace1", nominalFace1);
            Argument.IsNotNull("nominalFace2", nominalFace2);


            widthDatumFeature = null;

            if ((nominalFace1 == null) || (nominalFace2 == null))
            {
                return false;
            }

            IOccurrence nominaFace1Occ = nominalFace1 as IOccurrence;
            INominalFace nominalFace1Master = nominalFace1.GetMaster<INominalFace>();
            INominalFace nominalFace2Master = nominalFace2.GetMaster<INominalFace>();
            IPart part = nominalFace1Master.GetRootPartMaster();

            if (part != nominalFace2Master.GetRootPartMaster())
            {
                return false;
            }

            // Check faces have a median plane
            if (!GDTExtensions.HasMedianPlaneWith(nominalFace1Master,
                                                 nominalFace2Master))
            {
                return false;
            }

            IWidthFeature widthFeature = null;

            // The master faces are passed in argument order, so the feature lookup and the
            // determinants keep face 1 before face 2.
            INominalFace[] nominalFaces = new INominalFace[] {
                                                  nominalFace1Master,
                                                  nominalFace2Master };

            IFeature feature = null;
            // An existing feature for the pair is reused; TryCreate runs only when the lookup
            // fails.
            if (!OblaLio.Feature.TryGetFeature(nominalFaces, out feature, false) &&
                !OblaLio.Feature.TryCreate(nominalFaces, out feature, false))
            {
                return false;
            }

            widthFeature = feature as IWidthFeature;

            if (widthFeature == null)
            {
                return false;
            }

            var datumFeatureDef = new WidthDatumFeatureDef(part.Definition,
                                                           LabelGenerator.GetNextLabel(part),
                                                           widthFeature);

            widthDatumFeature = datumFeatureDef.GetEvaluation(part.Context);

            // Only the first face's occurrence is used to map the result; a second face passed as
            // an occurrence does not affect it.
            if (nominaFace1Occ != null)
            {
                widthDatumFeature = nominaFace1Occ.GetEquivalentOccurrence<IWidthDatumFeature>(widthDatumFeature);
            }

            return(true);
        }

        protected internal WidthDatumFeature(IEvalContext context, IDatumFeatureDef def)
            : base(context, def)
        {

        }

        public IWidthDatumFeatureDef Definition
        {
            get
            {
                return (IWidthDatumFeatureDef)base.Definition;
            }
        }

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        /// <summary>
        /// Clears the cached median plane so the next TryGetSimulatedDatum recomputes it from the
        /// current faces.
        /// </summary>
        public override void Update()
        {
            base.Update();
            this.cachedPlane = null;
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new WidthDatumFeatureOcc((ITransformInstance)instance,
                                             this);
        }

        /// <summary>
        /// Example: if one of the two stored faces is deleted, or the faces move so no median plane
        /// exists, this returns an empty list and TryGetSimulatedDatum then fails.
        /// </summary>
        public override ICollection<INominalFace> Determinants
        {
            get
            {
                List<INominalFace> determinants;

                determinants = new List<INominalFace>(base.Determinants);
                // Any count other than exactly two, for example three stored faces, also gives an
                // empty result.
                if (determinants.Count == 2)
                {
                    if (NominalHelper.IsAlive(determinants[0]) && NominalHelper.IsAlive(determinants[1]))
                    {
                        INominalFace[] nominalFaces = new INominalFace[] { determinants.First(), determinants.Last() };

                        if (GDTExtensions.HasMedianPlaneWith(nominalFaces[0],
                                                             nominalFaces[1]))
                        {
                            return (determinants);
                        }
                    }
                }

                determinants.Clear();

                return (determinants);
            }
        }

        public override bool TryGetSimulatedDatum(out IGeometry geometry)
        {
            OblaLio.Geometry.IPlane plane;

            bool result = TryGetSimulatedDatum(out plane);
            geometry = plane;

            return(result);
        }

        public bool TryGetSimulatedDatum(out OblaLio.Geometry.IPlane plane)
        {
            this.CheckUpdate();

            // A failed median-plane attempt leaves the cache null, so it is retried on each call.
            // Each read of Determinants re-checks that both faces are alive and still have a
            // median plane.
            if ((this.cachedPlane == null) && (this.Determinants.Count == 2))
            {
                GDTExtensions.TryGetMedianPlane(this.Determinants.First(),
                                                this.Determinants.Last(),
                                                out this.cachedPlane);
            }

            plane = this.cachedPlane;
            return plane != null;
        }

        #region Private Member Variables

        #region Private Cached Variables
        private OblaLio.Geometry.IPlane cachedPlane;
        #endregion
        #endregion
    }
}
