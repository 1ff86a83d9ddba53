/*
 * Sheet-metal bend whose BendAllowance is read-only. The nullable BendAllowanceOverride can be set
 * to a value or cleared with null.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V13;

public interface IBend : ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
{
	Moniker<IBend> Moniker { get; }

	Bend Master { get; }

	IBend Original { get; }

	double BendAllowance { get; }

	double? BendAllowanceOverride { get; set; }

	IBend GetOccurrence(IList<Instance> pathToMaster);

	IBend GetOccurrence(Instance instance);

	IBend GetOccurrence(IDocObject companionOcc);
}
