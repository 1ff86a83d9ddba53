/*
 * An occurrence of a composite curve that keeps the INominalCompositeCurve contract and exposes
 * its Original and Master curves.
 */
using OblaLio;
using OblaLio.Properties;

namespace OblaLio
{
	public interface INominalCompositeCurveOcc : INominalCompositeCurve, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<INominalCompositeCurve>, IOccurrence<INominalCompositeCurve>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
	{
		INominalCompositeCurve Original { get; }

		INominalCompositeCurve Master { get; }
	}
}
