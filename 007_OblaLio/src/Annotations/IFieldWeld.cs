/*
 * Exposes read-only on, placement, top and direction flags for a field weld.
 */
namespace OblaLio.Annotations
{
  public interface IFieldWeld
  {
    bool On { get; }

    bool AutoPlacement { get; }

    bool Top { get; }

    bool PointsRight { get; }
  }
}
