/*
 * An occurrence of a nominal edge that keeps the full INominalEdge contract. It adds the
 * occurrence interfaces for each role the edge plays, from design edge and segment to bounded
 * geometric, evaluation and geometric, plus ITransformOcc. Original and Master lead back to the
 * edges it comes from.
 */
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
	public interface INominalEdgeOcc : INominalEdge, IHasParentColorOverride, IHasColor, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IClip, IDesignEdge, ISegment, IGeometric, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<ISegment>, IHasMoniker<IDesignEdge>, IHasMoniker<INominalEdge>, IHasCurveProxy, IHasMoniker<IHasCurveProxy>, IOccurrence<INominalEdge>, IOccurrence, IHasMoniker<IOccurrence>, IOccurrence<IHasCurveProxy>, IDesignEdgeOcc, IOccurrence<IDesignEdge>, ISegmentOcc, IOccurrence<ISegment>, IBoundedGeometricOcc, IOccurrence<IBoundedGeometric>, IEvaluationOcc, IOccurrence<IEvaluation>, IGeometricOcc, IOccurrence<IGeometric>, ITransformOcc
	{
		INominalEdge Original { get; }

		INominalEdge Master { get; }
	}
}
