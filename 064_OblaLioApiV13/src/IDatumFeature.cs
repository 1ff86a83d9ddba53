/*
 * Datum feature in an IPart with a read-only Label and a collection of IDesignFace objects. It
 * also has the usual Moniker, Master, Original and three GetOccurrence lookups.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V13;

public interface IDatumFeature : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
{
	Moniker<IDatumFeature> Moniker { get; }

	DatumFeature Master { get; }

	IDatumFeature Original { get; }

	IPart Parent { get; }

	string Label { get; }

	ICollection<IDesignFace> Faces { get; }

	IDatumFeature GetOccurrence(IList<Instance> pathToMaster);

	IDatumFeature GetOccurrence(Instance instance);

	IDatumFeature GetOccurrence(IDocObject companionOcc);
}
