/*
 * Custom object under an ICustomObjectParent, carrying a read-only Type string and visibility. The
 * standard Moniker, Master, Original and GetOccurrence members are typed to ICustomObject.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V13;

public interface ICustomObject : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasVisibility
{
	Moniker<ICustomObject> Moniker { get; }

	CustomObject Master { get; }

	ICustomObject Original { get; }

	ICustomObjectParent Parent { get; }

	string Type { get; }

	ICustomObject GetOccurrence(IList<Instance> pathToMaster);

	ICustomObject GetOccurrence(Instance instance);

	ICustomObject GetOccurrence(IDocObject companionOcc);
}
