/// <summary>
/// The kind of a PDF (PRC) dimension markup.
/// </summary>
enum EA3DMDDimensionType
{
    A3DMDDimensionTypeRadius,
    A3DMDDimensionTypeDiameter,
    A3DMDDimensionTypeDiameterLarger180,
    A3DMDDimensionTypeCoordinate,
    A3DMDDimensionTypeOrdinateAlignedXAxis,
    A3DMDDimensionTypeOrdinateAlignedYAxis,
    A3DMDDimensionTypeOrdinateAlignedZAxis,
    A3DMDDimensionTypeLinear,
    A3DMDDimensionTypeLinearInterPoints,
    A3DMDDimensionTypeLinearOriented,
    A3DMDDimensionTypeAngular,
    A3DMDDimensionTypeSpherical,
    A3DMDDimensionTypeThickness,
    A3DMDDimensionTypeCoordLinX,
    A3DMDDimensionTypeCoordLinY,
    A3DMDDimensionTypeCoordLinZ
}
