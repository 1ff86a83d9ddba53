/*
 * Anchor mating condition tied to one IComponent. All its properties are get-only. The usual
 * Moniker, Master and Original members and three GetOccurrence lookups are typed to
 * IAnchorCondition.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V13;

public interface IAnchorCondition : IMatingCondition, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
{
	Moniker<IAnchorCondition> Moniker { get; }

	AnchorCondition Master { get; }

	IAnchorCondition Original { get; }

	IComponent Component { get; }

	IAnchorCondition GetOccurrence(IList<Instance> pathToMaster);

	IAnchorCondition GetOccurrence(Instance instance);

	IAnchorCondition GetOccurrence(IDocObject companionOcc);
}
