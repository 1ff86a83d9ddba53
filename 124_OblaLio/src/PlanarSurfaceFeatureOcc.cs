using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Class containing details of a specific instance of a planar surface feature.
    /// </summary>
    /// <remarks>
    /// See <see cref="PlanarSurfaceFeature"/> for details on use.
    /// </remarks>
    public class PlanarSurfaceFeatureOcc : FeatureOcc, IPlanarSurfaceFeature
    {
        /// <summary>
        /// Creates an occurrence of the supplied original planar surface feature.
        /// </summary>
        /// <param name="instance">The instance that this occurrence will refer to.</param>
        /// <param name="original">The original planar surface feature.</param>        
        public PlanarSurfaceFeatureOcc(ITransformInstance instance, IFeature original) : base(instance, original) { }

        /// <summary>
        /// Gets the plane associated with this feature in instance space.
        /// </summary>
        /// <param name="plane">The geometry associated with this feature, Null if a plane cannot be defined.</param>
        /// <returns>True if the geometry is not NULL</returns>
        public bool TryGetGeometry(out IPlane plane)
        {
            // The master's plane is in part-master space; it is copied through TransformFromMaster
            // so callers get instance-space geometry. When the master has no plane, nothing is
            // transformed and the result is false.
            if (Master.TryGetGeometry(out plane))
                plane = plane.CreateTransformedCopy(TransformFromMaster);
            return plane != null;
        }

        /// <summary>
        /// The definition of this feature, containing the common geometry.
        /// </summary>
        public new IPlanarSurfaceFeatureDef Definition
        {
            // Occurrences have no definition of their own; they expose the master's.
            get { return Master.Definition; }
        }

        /// <summary> 
        /// Gets the entities on a feature, wrapped in an Occurrence. 
        /// </summary> 
        /// <param name="instance">The transform and optional context for these entities.</param> 
        /// <returns>The occurrence wrapped entities.</returns> 
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // This occurrence, not the master feature, becomes the original of the new nested
            // occurrence.
            return new PlanarSurfaceFeatureOcc(instance as ITransformInstance, this);
        }

        /// <summary>
        /// The original feature this occurrence refers to.
        /// </summary>
        public new IPlanarSurfaceFeature Original
        {
            get { return (IPlanarSurfaceFeature)base.Original; }
        }

        /// <summary>
        /// The master occurrence of this occurrence, equivalent to the part master.
        /// </summary>
        public new IPlanarSurfaceFeature Master
        {
            get { return (IPlanarSurfaceFeature)base.Master; }
        }
    }
}
