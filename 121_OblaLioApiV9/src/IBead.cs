/*
 * Adds no members beyond narrowing the identity members to the IBead and Bead types.
 */
using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  public interface IBead : ISheetMetalFeature
  {
    new Moniker<IBead> Moniker { get; }
    new Bead Master { get; }
    new IBead Original { get; }
    new IBead GetOccurrence(IList<Instance> pathToMaster);
    new IBead GetOccurrence(Instance instance);
    new IBead GetOccurrence(IDocObject companionOcc);
  }
}
