/*
 * Narrows the identity members to group types and lists the group's members. It also reads or
 * writes a dimension value, and the try-read reports the DimensionType as well.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V9
{
  public interface IGroup : IDocObject
  {
    new Moniker<IGroup> Moniker { get; }
    new Group Master { get; }
    new IGroup Original { get; }
    new IGroup GetOccurrence(IList<Instance> pathToMaster);
    new IGroup GetOccurrence(Instance instance);
    new IGroup GetOccurrence(IDocObject companionOcc);

    ICollection<IDocObject> Members { get; }

    bool TryGetDimensionValue(out double value, out DimensionType dimensionType);
    void SetDimensionValue(double value);
  }
}
