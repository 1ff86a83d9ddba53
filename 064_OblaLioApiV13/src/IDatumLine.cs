/*
 * Datum line in an IPart with a Line shape, transforms and visibility. It adds only Parent and the
 * standard Moniker, Master, Original and GetOccurrence members typed to IDatumLine.
 */
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13;

public interface IDatumLine : IHasCurveShape<Line>, IHasCurveShape, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable, IHasVisibility
{
	Moniker<IDatumLine> Moniker { get; }

	DatumLine Master { get; }

	IDatumLine Original { get; }

	IPart Parent { get; }

	IDatumLine GetOccurrence(IList<Instance> pathToMaster);

	IDatumLine GetOccurrence(Instance instance);

	IDatumLine GetOccurrence(IDocObject companionOcc);
}
