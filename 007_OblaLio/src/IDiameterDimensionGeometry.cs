/*
 * Diameter geometry that restates the circle-related interfaces and narrows CreateTransformedCopy
 * to return IDiameterDimensionGeometry.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IDiameterDimensionGeometry : IDiaRadDimensionGeometry, IHasCircleDimensionGeometry, IHasMeasurementCenter, IHasRadiusDimension, IHasRadius
    {       
        new IDiameterDimensionGeometry CreateTransformedCopy(Matrix trans);
    }
}
