/*
 * Transformable component instance that exposes two IPart references, Parent and Content. It also
 * has the usual Moniker, Master, Original and GetOccurrence members, all typed to IComponent or
 * Component.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V13;

public interface IComponent : IInstance, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable
{
	Moniker<IComponent> Moniker { get; }

	Component Master { get; }

	IComponent Original { get; }

	IPart Parent { get; }

	IPart Content { get; }

	IComponent GetOccurrence(IList<Instance> pathToMaster);

	IComponent GetOccurrence(Instance instance);

	IComponent GetOccurrence(IDocObject companionOcc);
}
