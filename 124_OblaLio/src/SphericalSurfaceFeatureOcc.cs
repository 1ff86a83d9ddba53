using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Class containing details of a specific instance of a spherical surface feature.
    /// </summary>
    /// <remarks>
    /// See <see cref="SphericalSurfaceFeature"/> for details on use.
    /// </remarks>
    public class SphericalSurfaceFeatureOcc : FeatureOcc, ISphericalSurfaceFeature
    {
        /// <summary>
        /// Creates an occurrence of the supplied original spherical surface feature.
        /// </summary>
        /// <param name="instance">The instance that this occurrence will refer to.</param>
        /// <param name="original">The original spherical surface feature.</param>        
        public SphericalSurfaceFeatureOcc(ITransformInstance instance, IFeature original) : base(instance, original) { }

        /// <summary>
        /// Gets the sphere associated with this feature in instance space.
        /// </summary>
        /// <param name="sphere">Outputs the geometry associated with this feature, Null if a sphere cannot be defined.</param>
        /// <returns>True if the geometry is not NULL</returns>
        public bool TryGetGeometry(out ISphere sphere)
        {
            // The master's sphere is in part-master space; it is copied through
            // TransformFromMaster so callers get the centre in instance space. When the master has
            // no sphere, nothing is transformed and the result is false.
            if (Master.TryGetGeometry(out sphere))
                sphere = sphere.CreateTransformedCopy(TransformFromMaster);
            return sphere != null;
        }

        /// <summary>
        /// The definition of this feature, containing the common geometry.
        /// </summary>
        public new ISphericalSurfaceFeatureDef Definition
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
            return new SphericalSurfaceFeatureOcc(instance as ITransformInstance, this);
        }

        /// <summary>
        /// The original feature this occurrence refers to.
        /// </summary>
        public new ISphericalSurfaceFeature Original
        {
            get { return (ISphericalSurfaceFeature)base.Original; }
        }

        /// <summary>
        /// The master occurrence of this occurrence, equivalent to the part master.
        /// </summary>
        public new ISphericalSurfaceFeature Master
        {
            get { return (ISphericalSurfaceFeature)base.Master; }
        }
    }
}
