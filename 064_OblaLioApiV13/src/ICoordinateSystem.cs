/*
 * Coordinate system in an IPart that has a frame, a PointCurve shape, visibility and transforms.
 * It exposes a collection of ICoordinateAxis objects, a settable IsLeftHanded and a read-only
 * IsReadOnly.
 */
using System.Collections.Generic;
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13;

public interface ICoordinateSystem : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasVisibility, IHasFrame, ITransformable, IHasCurveShape<PointCurve>, IHasCurveShape, IHasShape
{
	Moniker<ICoordinateSystem> Moniker { get; }

	CoordinateSystem Master { get; }

	ICoordinateSystem Original { get; }

	IPart Parent { get; }

	bool IsReadOnly { get; }

	ICollection<ICoordinateAxis> Axes { get; }

	bool IsLeftHanded { get; set; }

	/// <summary>
	/// Takes one of the three AxisType members, AxisX, AxisY or AxisZ.
	/// </summary>
	ICoordinateAxis GetAxis(AxisType axisType);

	ICoordinateSystem GetOccurrence(IList<Instance> pathToMaster);

	ICoordinateSystem GetOccurrence(Instance instance);

	ICoordinateSystem GetOccurrence(IDocObject companionOcc);
}
