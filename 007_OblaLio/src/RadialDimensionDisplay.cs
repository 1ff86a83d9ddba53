using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A display object that describes a regular radial dimension
    /// </summary>
    /// <remarks>
    /// This is normally returned from <see cref="DimensionCreationHelper.CreatePlanarRadialDimensionDisplay(IDiaRadDimensionGeometry, IDetailSettings, IDimensionPosition)"/>
    /// </remarks>
    public class RadialDimensionDisplay : DiaRadDimensionDisplay, IRadialDimensionDisplay
    {                
        /// <summary>
        /// Create a radial dimension display
        /// </summary>
        /// <remarks>
        /// Normally not called directly - use <see cref="DimensionCreationHelper.CreatePlanarRadialDimensionDisplay(IDiaRadDimensionGeometry, IDetailSettings, IDimensionPosition)"/>
        /// </remarks>
        public RadialDimensionDisplay(IDiaRadDimensionGeometry geometry, Point3D drawThroughPoint)
            : base(geometry, drawThroughPoint)
        {            
        }

        /// <inheritdoc cref="IDimensionDisplayData.CreateTransformedCopy"/>
        public override IDimensionCurveDisplay CreateTransformedCopy(Matrix transform)
        {
            // The geometry and the draw-through point take the same matrix, so the point keeps its
            // place relative to the circle.
            IDiaRadDimensionGeometry transformedGeom = geometry.CreateTransformedCopy(transform);
            Point3D transformedPoint = transform * drawThroughPoint;
            // Only the geometry and point are passed on, so the copy builds its own dimension line
            // when first asked.
            return new RadialDimensionDisplay(transformedGeom, transformedPoint);
        }

        /// <inheritdoc cref="IDimensionCurveDisplay.DimensionCurve"/>
        public override ITrimmedCurve DimensionCurve
        {
            get
            {
                // The line is built on first read from the geometry and draw-through point, then
                // reused on later reads.
                if (DimLine == null)
                {
                    DimLine = DiaRadDimension.MakeRadialDimensionCurve(this.Geometry, drawThroughPoint);
                }
                return DimLine;
            }
        }
    }
}
