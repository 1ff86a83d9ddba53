/*
 * Pairs a selected evaluation with an optional refined point and its selection info.
 */
using OblaLio.Geometry;

namespace OblaLio
{
	public interface ISelectionPoint
	{
		IEvaluation Target { get; }

		Point3D? RefinedPoint { get; }

		ISelectionInfo SelectionInfo { get; set; }
	}
}
