using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A geometry object that describes a regular radial dimension on a planar circle.
    /// </summary>
    /// <remarks>
    /// Construct an instance of this class with <see cref="DimensionCreationHelper.GetRadialDimensionPlanar(DimensionPlanarObjectType, DimensionPlanarObject)"/>
    /// </remarks>
    public class RadialDimensionGeometry : DiaRadDimensionGeometry, IRadialDimensionGeometry
    {
        /// <summary>
        /// Used only to build Invalid below; no arc or plane is passed to the base.
        /// </summary>
        private RadialDimensionGeometry()
        {
        }

        /// <summary>
        /// Construction from an arc and (optional) plane
        /// </summary>
        /// <remarks>
        /// Normally not called directly - use <see cref="DimensionCreationHelper.GetRadialDimensionPlanar(DimensionPlanarObjectType, DimensionPlanarObject)">GetRadialDimensionPlanar.</see>
        /// </remarks>
        public RadialDimensionGeometry(Arc arc, IPlane plane) : base(arc, plane)
        {
        }

        /// <summary>
        /// Creates display that corresponds to this geometry
        /// </summary>
        /// <remarks>
        /// Normally not used directly - use <see cref="DimensionCreationHelper.CreatePlanarRadialDimensionDisplay(IDiaRadDimensionGeometry, IDetailSettings, IDimensionPosition)"/>
        /// </remarks>
        public override IDiaRadDimensionDisplay CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
        {
            return DimensionCreationHelper.CreatePlanarRadialDimensionDisplay(this, settings, position);
        }

        /// <summary>
        /// The value of the radial dimension
        /// </summary>
        public override double Value
        {
            // A radial dimension reports the radius itself, so a circle of radius 5 gives 5.
            get { return Radius; }
        }

        /// <inheritdoc cref="IDiaRadDimensionGeometry.CreateTransformedCopy"/>
        public override IDiaRadDimensionGeometry CreateTransformedCopy(Matrix trans)
        {
            // Routes through the explicit interface method so both copy entry points share one
            // implementation.
            return ((IRadialDimensionGeometry)this).CreateTransformedCopy(trans);
        }

        IRadialDimensionGeometry IRadialDimensionGeometry.CreateTransformedCopy(Matrix trans)
        {
            // A missing arc, as on Invalid, stays null in the copy instead of being transformed.
            Arc transformed = Arc == null ? null : Arc.CreateTransformedCopy(trans);
            IPlane plane = null;
            // The plane is optional and is transformed only when one is present; otherwise the
            // copy gets no plane.
            if (TryGetPlane(out plane)) 
            {
                plane = plane.CreateTransformedCopy(trans);
            }

            // A new instance is returned, so this geometry is left unchanged.
            return new RadialDimensionGeometry(transformed, plane);
        }

        /// <summary>
        /// An empty instance of this class (with <see cref="DimensionGeometryData.IsAssociative"/> = false)
        /// </summary>
        public readonly static RadialDimensionGeometry Invalid = new RadialDimensionGeometry();
    }
}
