/*
 * Selected-geometry record that also exposes the selected body.
 */
namespace OblaLio.Modeler
{
  public interface ISelectedBody : ISelectedGeometry
  {
    IBody Body { get; }
  }
}
