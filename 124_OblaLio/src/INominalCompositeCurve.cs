/*
 * An evaluated composite curve under a parent evaluation. It exposes its EvaluationsCurve, its
 * trimmed curve, a moniker for use from other contexts, and its INominalCompositeCurveDef.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;

namespace OblaLio
{
	public interface INominalCompositeCurve : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<INominalCompositeCurve>
	{
		EvaluationsCurve EvaluationsCurve { get; }

		ITrimmedCurve TrimmedCurve { get; }

		IMoniker<INominalCompositeCurve> Moniker { get; }

		IMoniker<INominalCompositeCurve> GetTargetMoniker(IEvalContext sourceContext);

		INominalCompositeCurveDef Definition { get; }

		IEvaluation Parent { get; set; }
	}
}
