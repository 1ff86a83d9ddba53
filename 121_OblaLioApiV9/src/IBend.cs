/*
 * Base for bend features: narrows the identity members to bend types, and exposes the bend
 * allowance with a nullable, settable override.
 */
using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  public interface IBend : ISheetMetalFeature
  {
    new Moniker<IBend> Moniker { get; }

    new Bend Master { get; }

    new IBend Original { get; }

    new IBend GetOccurrence(IList<Instance> pathToMaster);

    new IBend GetOccurrence(Instance instance);

    new IBend GetOccurrence(IDocObject companionOcc);

    double BendAllowance { get; }

    double? BendAllowanceOverride { get; set; }
  }
}
