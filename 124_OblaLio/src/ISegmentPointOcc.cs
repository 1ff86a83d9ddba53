/*
 * Extends ISegmentPoint with the occurrence interfaces, so one object is both a segment point and
 * an occurrence of one.
 */
namespace OblaLio
{
	public interface ISegmentPointOcc : ISegmentPoint, IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, OblaLio.Geometry.IBoundedSpatial, OblaLio.Geometry.IBounded, OblaLio.Geometry.ISpatial, OblaLio.Geometry.IHasExtremePoints, IHasMoniker<ISegmentPoint>, OblaLio.Geometry.ICurveEvaluation, IHasLinkedColor, IHasColor, IOccurrence<ISegmentPoint>, IOccurrence, IHasMoniker<IOccurrence>, IGeometricOcc, IOccurrence<IGeometric>, IEvaluationOcc, IOccurrence<IEvaluation>, IBoundedGeometricOcc, IOccurrence<IBoundedGeometric>
	{
		/// <summary>
		/// The new modifier hides the inherited member of the same name, so callers get an
		/// ISegmentPoint without casting.
		/// </summary>
		new ISegmentPoint Original { get; }

		new ISegmentPoint Master { get; }
	}
}
