/*
 * Computes the geometry data of a dimension that is passed in on request.
 */
namespace OblaLio.Annotations
{
  using OblaLio;

  public interface IDimensionGeometryProvider
  {
    IDimensionGeometryData CalculateGeometry(IDimension dim);
  }
}
