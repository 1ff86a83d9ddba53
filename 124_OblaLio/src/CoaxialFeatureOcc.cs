/*
 * Presents a coaxial feature inside an instance by reading every geometric result from its master
 * feature. Each result is returned as a copy transformed by TransformFromMaster, so callers see
 * cylinders in the instance's space. The definition is shared with the master, and
 * CreateOccurrence nests a further occurrence on top of this one.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    public class CoaxialFeatureOcc : FeatureOcc, ICoaxialFeature
    {
        #region Construction
        public CoaxialFeatureOcc(ITransformInstance instance, IFeature original)
          : base(instance, original)
        {
        }

        /// <summary>
        /// Return the feature's cached geometry
        /// </summary>
        public bool TryGetGeometry(out ICylinder cylinder)
        {
            // Transforms only when the master succeeds, so the master's own cylinder is never
            // handed out, only a transformed copy.
            if (this.Master.TryGetGeometry(out cylinder))
            {
                cylinder = cylinder.CreateTransformedCopy(this.TransformFromMaster);
            }

            return cylinder != null;
        }

        public IEnumerable<ICylinder> Geometries
        {
            get
            {
                foreach (var geometry in this.Master.Geometries)
                {
                    // Each cylinder is copied and transformed lazily as the caller enumerates, in
                    // the master's order.
                    yield return geometry.CreateTransformedCopy(this.TransformFromMaster);
                }
            }
        }

        //strongly typed definition
        public new ICoaxialFeatureDef Definition
        {
            get { return this.Master.Definition; }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new CoaxialFeatureOcc((ITransformInstance)instance, this);
        }

        public new ICoaxialFeature Original { get { return (ICoaxialFeature)base.Original; } }

        public new ICoaxialFeature Master { get { return (ICoaxialFeature)base.Master; } }
        #endregion
    }
}
