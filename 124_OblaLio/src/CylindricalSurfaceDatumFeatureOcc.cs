/*
 * Places a cylindrical surface datum feature inside a transform instance. The cylinder and the
 * definition are taken from the master unchanged, and this class applies no transform to them.
 */
using OblaLio.Geometry;


namespace OblaLio
{
    public class CylindricalSurfaceDatumFeatureOcc : DatumFeatureOcc, ICylindricalSurfaceDatumFeature, IOccurrence<ICylindricalSurfaceDatumFeature>
    {
        public CylindricalSurfaceDatumFeatureOcc(ITransformInstance instance, IDatumFeature original)
            : base(instance, original)
        {
        }

        /// <summary>
        /// Delegates to the master, so the cylinder returned is in the master's coordinates.
        /// </summary>
        public bool TryGetSimulatedDatum(out OblaLio.Geometry.ICylinder cylinder)
        {
            return this.Master.TryGetSimulatedDatum(out cylinder);
        }

        public ICylindricalSurfaceDatumFeatureDef Definition
        {
            get
            {
                return this.Master.Definition;
            }
        }

        /// <summary>
        /// Occurrences nest: the new occurrence takes this occurrence as its original, which gives
        /// one more instance level.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new CylindricalSurfaceDatumFeatureOcc((ITransformInstance)instance, this);
        }

        public new ICylindricalSurfaceDatumFeature Original
        {
            get
            {
                return (ICylindricalSurfaceDatumFeature)base.Original;
            }
        }

        /// <summary>
        /// Casts the base master to the cylindrical interface so that the forwarding members can
        /// call its typed methods.
        /// </summary>
        public new ICylindricalSurfaceDatumFeature Master
        {
            get
            {
                return (ICylindricalSurfaceDatumFeature)base.Master;
            }
        }
    }
}
