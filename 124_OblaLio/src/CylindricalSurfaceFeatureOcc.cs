/*
 * Presents a cylindrical surface feature inside an instance. Geometry is read from the master and
 * returned as a copy transformed by TransformFromMaster, while the definition is the master's own.
 * Unlike CoaxialFeatureOcc it offers no list of cylinders.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public class CylindricalSurfaceFeatureOcc : FeatureOcc, ICylindricalSurfaceFeature
    {
        #region Construction
        public CylindricalSurfaceFeatureOcc(ITransformInstance instance, IFeature original)
          : base(instance, original)
        {
        }

        /// <summary>
        /// Return the feature's cached geometry
        /// </summary>
        public bool TryGetGeometry(out ICylinder cylinder)
        {
            // Transforms only when the master succeeds, so callers never get the master's
            // untransformed cylinder.
            if (this.Master.TryGetGeometry(out cylinder))
            {
                cylinder = cylinder.CreateTransformedCopy(this.TransformFromMaster);
            }

            return cylinder != null;
        }

        //strongly typed definition
        public new ICylindricalSurfaceFeatureDef Definition
        {
            get { return this.Master.Definition; }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Occurrences nest, so an occurrence of this occurrence takes this one as its
            // original.
            return new CylindricalSurfaceFeatureOcc((ITransformInstance)instance, this);
        }

        public new ICylindricalSurfaceFeature Original { get { return (ICylindricalSurfaceFeature)base.Original; } }

        public new ICylindricalSurfaceFeature Master { get { return (ICylindricalSurfaceFeature)base.Master; } }
        #endregion
    }
}
