/*
 * Combines IBend, IAxialBend and IHasBendRadius and adds a nullable, settable VDieWidth. It also
 * hides an inherited ConvertToHem with a version that returns IHemBend.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V9
{
  public interface ICylindricalBend : IBend, IAxialBend, IHasBendRadius
  {
    new Moniker<ICylindricalBend> Moniker { get; }
    new CylindricalBend Master { get; }
    new ICylindricalBend Original { get; }
    new ICylindricalBend GetOccurrence(IList<Instance> pathToMaster);
    new ICylindricalBend GetOccurrence(Instance instance);
    new ICylindricalBend GetOccurrence(IDocObject companionOcc);
    double? VDieWidth { get; set; }
    new IHemBend ConvertToHem();
  }
}
