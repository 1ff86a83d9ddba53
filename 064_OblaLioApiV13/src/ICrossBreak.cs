/*
 * Cross break on an IDesignFace Substrate, given by two read-only LineSegment creases, CreaseA and
 * CreaseB. Its occurrence lookups return ICrossBreak.
 */
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13;

public interface ICrossBreak : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
{
	Moniker<ICrossBreak> Moniker { get; }

	CrossBreak Master { get; }

	ICrossBreak Original { get; }

	IDesignFace Substrate { get; }

	LineSegment CreaseA { get; }

	LineSegment CreaseB { get; }

	ICrossBreak GetOccurrence(IList<Instance> pathToMaster);

	ICrossBreak GetOccurrence(Instance instance);

	ICrossBreak GetOccurrence(IDocObject companionOcc);
}
