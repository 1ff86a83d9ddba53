/*
 * Inherits from both IBend and IAxialBend; its new members settle the identity members that both
 * bases redeclare, and return conical-bend types.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V9
{
  public interface IConicalBend : IBend, IAxialBend
  {
    new Moniker<IConicalBend> Moniker { get; }
    new ConicalBend Master { get; }
    new IConicalBend Original { get; }
    new IConicalBend GetOccurrence(IList<Instance> pathToMaster);
    new IConicalBend GetOccurrence(Instance instance);
    new IConicalBend GetOccurrence(IDocObject companionOcc);
  }
}
