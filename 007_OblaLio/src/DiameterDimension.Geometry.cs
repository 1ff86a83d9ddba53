using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A geometry object that describes a regular diameter dimension on a planar circle.
    /// </summary>
    /// <remarks>
    /// Construct an instance of this class with <see cref="DimensionCreationHelper.GetDiameterDimensionPlanar(DimensionPlanarObjectType, DimensionPlanarObject)"/>
    /// </remarks>
    public class DiameterDimensionGeometry : DiaRadDimensionGeometry, IDiameterDimensionGeometry
    {
        /// <summary>
        /// Used only to build Invalid below; no arc or plane is passed to the base.
        /// </summary>
        private DiameterDimensionGeometry()
        {
        }

        /// <summary>
        /// Construction from an arc and (optional) plane
        /// </summary>
        /// <remarks>
        /// Normally not called directly - use <see cref="DimensionCreationHelper.GetDiameterDimensionPlanar(DimensionPlanarObjectType, DimensionPlanarObject)"/>
        /// </remarks>
        public DiameterDimensionGeometry(Arc arc, IPlane plane) : base(arc, plane)
        {
        }

        /// <summary>
        /// Creates display that corresponds to this geometry
        /// </summary>
        /// <remarks>
        /// Normally not used directly - use <see cref="DimensionCreationHelper.CreatePlanarDiameterDimensionDisplay(IDiaRadDimensionGeometry, IDetailSettings, IDimensionPosition)"/>
        /// </remarks>
        public override IDiaRadDimensionDisplay CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
        {
            return DimensionCreationHelper.CreatePlanarDiameterDimensionDisplay(this, settings, position);
        }

        /// <summary>
        /// The value of the diameter dimension
        /// </summary>
        public override double Value
        {
            // A diameter dimension reports twice the radius, so a circle of radius 2.5 gives 5.
            get { return Radius * 2; }
        }

        /// <inheritdoc cref="IDiaRadDimensionGeometry.CreateTransformedCopy"/>
        public override IDiaRadDimensionGeometry CreateTransformedCopy(Matrix trans)
        {
            // Routes through the explicit interface method so both copy entry points share one
            // implementation.
            return ((IDiameterDimensionGeometry)this).CreateTransformedCopy(trans);
        }

        IDiameterDimensionGeometry IDiameterDimensionGeometry.CreateTransformedCopy(Matrix trans)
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
            return new DiameterDimensionGeometry(transformed, plane);
        }
       
        /// <summary>
        /// An empty instance of this class (with <see cref="DimensionGeometryData.IsAssociative"/> = false)
        /// </summary>
        public readonly static DiameterDimensionGeometry Invalid = new DiameterDimensionGeometry();
    }
}
