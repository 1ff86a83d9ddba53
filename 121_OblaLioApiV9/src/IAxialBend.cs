/*
 * Redeclares the identity members so that they return axial-bend types, and adds the bend's axis
 * line and a settable list of bend steps.
 */
using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  public interface IAxialBend : IBend, IHasBendAngle
  {
    new Moniker<IAxialBend> Moniker { get; }
    new AxialBend Master { get; }
    new IAxialBend Original { get; }
    new IAxialBend GetOccurrence(IList<Instance> pathToMaster);
    new IAxialBend GetOccurrence(Instance instance);
    new IAxialBend GetOccurrence(IDocObject companionOcc);

    Line Axis { get; }

    IList<BendStep> BendSteps { get; set; }
  }
}
