/*
 * Declares radial dimension geometry with center and radius data that can be copied under a
 * transform matrix.
 */
namespace OblaLio
{
    using OblaLio.Geometry;

    public interface IRadialDimensionGeometry : IDiaRadDimensionGeometry, IDimensionGeometryData, IHasCircleDimensionGeometry, IHasMeasurementCenter, IHasRadiusDimension, IHasRadius
    {
        IRadialDimensionGeometry CreateTransformedCopy(Matrix trans);


    }
}
