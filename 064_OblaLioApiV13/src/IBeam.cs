/*
 * Beam in an IPart with a trimmed curve shape and visibility. It exposes a ShapeSource collection
 * of document objects and a read-only SectionFrame, beside the standard identity and occurrence
 * members.
 */
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13;

public interface IBeam : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasTrimmedCurve, IHasTrimmedGeometry, IHasShape, IHasCurveShape, IHasVisibility
{
	Moniker<IBeam> Moniker { get; }

	Beam Master { get; }

	IBeam Original { get; }

	IPart Parent { get; }

	ICollection<IDocObject> ShapeSource { get; }

	Frame SectionFrame { get; }

	IBeam GetOccurrence(IList<Instance> pathToMaster);

	IBeam GetOccurrence(Instance instance);

	IBeam GetOccurrence(IDocObject companionOcc);
}
