/*
 * Base for selection records, giving the selected target as an object and a 3D point.
 */
namespace OblaLio.Modeler
{
  using OblaLio.Geometry;

  public interface ISelectedGeometry
  {
    object Target { get; }

    Point3D Point { get; }
  }
}
