/*
 * Align mating condition whose Offset is its only settable member. Moniker and Original are typed
 * to this interface and Master to the concrete AlignCondition. Each of the three GetOccurrence
 * overloads returns IAlignCondition, whether it is given an instance path, one instance or a
 * companion object.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V13;

public interface IAlignCondition : IGeometricCondition, IMatingCondition, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
{
	Moniker<IAlignCondition> Moniker { get; }

	AlignCondition Master { get; }

	IAlignCondition Original { get; }

	double Offset { get; set; }

	IAlignCondition GetOccurrence(IList<Instance> pathToMaster);

	IAlignCondition GetOccurrence(Instance instance);

	IAlignCondition GetOccurrence(IDocObject companionOcc);
}
