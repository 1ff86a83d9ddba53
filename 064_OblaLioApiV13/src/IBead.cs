/*
 * Sheet-metal bead that adds only Moniker, Master, Original and three GetOccurrence lookups, each
 * typed to IBead.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V13;

public interface IBead : ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
{
	Moniker<IBead> Moniker { get; }

	Bead Master { get; }

	IBead Original { get; }

	IBead GetOccurrence(IList<Instance> pathToMaster);

	IBead GetOccurrence(Instance instance);

	IBead GetOccurrence(IDocObject companionOcc);
}
