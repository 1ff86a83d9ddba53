/*
 * An occurrence of a mating condition, with a transform through ITransformOcc, that points back to
 * the Original condition and to the Master condition.
 */
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IMatingConditionOcc : IMatingCondition, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IMatingCondition>, IOccurrence<IMatingCondition>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc
	{
		IMatingCondition Original { get; }

		IMatingCondition Master { get; }
	}
}
