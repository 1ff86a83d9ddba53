using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A display object that describes a regular diameter dimension
    /// </summary>
    /// <remarks>
    /// This is normally returned from <see cref="DimensionCreationHelper.CreatePlanarDiameterDimensionDisplay(IDiaRadDimensionGeometry, IDetailSettings, IDimensionPosition)"/>
    /// </remarks>
    public class DiameterDimensionDisplay : DiaRadDimensionDisplay, IDiameterDimensionDisplay
    {
        /// <summary>
        /// Create a diameter dimension display
        /// </summary>
        /// <remarks>
        /// Normally not called directly - use <see cref="DimensionCreationHelper.CreatePlanarDiameterDimensionDisplay(IDiaRadDimensionGeometry, IDetailSettings, IDimensionPosition)"/>
        /// </remarks>
        public DiameterDimensionDisplay(IDiaRadDimensionGeometry geometry, Point3D drawThroughPoint)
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
            return new DiameterDimensionDisplay(transformedGeom, transformedPoint);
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
                    DimLine = DiaRadDimension.MakeDiameterDimensionCurve(this.Geometry, drawThroughPoint);
                }
                return DimLine;
            }
        }
    }
}
