/*
 * Design axis with a Line shape that adds nothing beyond Moniker, Master, Original and three
 * GetOccurrence lookups returning IDesignAxis.
 */
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13;

public interface IDesignAxis : IHasCurveShape<Line>, IHasCurveShape, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
{
	Moniker<IDesignAxis> Moniker { get; }

	DesignAxis Master { get; }

	IDesignAxis Original { get; }

	IDesignAxis GetOccurrence(IList<Instance> pathToMaster);

	IDesignAxis GetOccurrence(Instance instance);

	IDesignAxis GetOccurrence(IDocObject companionOcc);
}
