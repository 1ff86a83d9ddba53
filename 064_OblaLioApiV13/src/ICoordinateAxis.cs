/*
 * One axis of an ICoordinateSystem, with a Line shape, a get-only AxisType and a settable Label.
 * It also carries the standard Moniker, Master, Original and GetOccurrence members typed to
 * ICoordinateAxis.
 */
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13;

public interface ICoordinateAxis : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasCurveShape<Line>, IHasCurveShape, IHasShape
{
	Moniker<ICoordinateAxis> Moniker { get; }

	CoordinateAxis Master { get; }

	ICoordinateAxis Original { get; }

	ICoordinateSystem Parent { get; }

	AxisType AxisType { get; }

	string Label { get; set; }

	ICoordinateAxis GetOccurrence(IList<Instance> pathToMaster);

	ICoordinateAxis GetOccurrence(Instance instance);

	ICoordinateAxis GetOccurrence(IDocObject companionOcc);
}
