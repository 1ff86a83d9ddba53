/*
 * Selected-geometry record that also exposes the selected edge.
 */
namespace OblaLio.Modeler
{
  public interface ISelectedEdge : ISelectedGeometry
  {
    IEdge Edge { get; }
  }
}
