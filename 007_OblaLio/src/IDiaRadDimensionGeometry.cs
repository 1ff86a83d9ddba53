/*
 * Geometry for an IDiaRadDimension assembled from the circle, center and radius contracts;
 * CreateTransformedCopy and CreateDisplay are redeclared so results keep their specific types.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IDiaRadDimensionGeometry : IDimensionGeometryData, IHasCircleDimensionGeometry, IHasMeasurementCenter, IHasRadiusDimension, IHasRadius
    {       
        new IDiaRadDimensionGeometry CreateTransformedCopy(Matrix trans);
        new IDiaRadDimensionDisplay CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex);
    }
}
