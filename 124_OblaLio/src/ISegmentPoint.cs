/*
 * Declares a point that belongs to an ISegment. It combines geometric, bounded, curve-evaluation
 * and coloring interfaces, exposes its trimmed-curve evaluation, and reports whether it lies on a
 * curve or a trim curve.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
	public interface ISegmentPoint : IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, OblaLio.Geometry.IBoundedSpatial, OblaLio.Geometry.IBounded, OblaLio.Geometry.ISpatial, OblaLio.Geometry.IHasExtremePoints, IHasMoniker<ISegmentPoint>, OblaLio.Geometry.ICurveEvaluation, IHasLinkedColor, IHasColor
	{
		new IMoniker<ISegmentPoint> Moniker { get; }

		IMoniker<ISegmentPoint> GetTargetMoniker(IEvalContext sourceContext);

		ISegment Parent { get; set; }

		OblaLio.Geometry.ITrimmedCurveEvaluation Evaluation { get; }

		/// <summary>
		/// The type argument must be an ITrimmedCurveEvaluation, the same family as the type of
		/// Evaluation.
		/// </summary>
		bool IsType<TTrimmedCurveEvaluation>() where TTrimmedCurveEvaluation : OblaLio.Geometry.ITrimmedCurveEvaluation;

		bool IsOnCurve { get; }

		/// <summary>
		/// Returns a PointOnTrimCurveState value rather than a bool, unlike IsOnCurve.
		/// </summary>
		OblaLio.Geometry.PointOnTrimCurveState IsOnTrimCurve { get; }
	}
}
