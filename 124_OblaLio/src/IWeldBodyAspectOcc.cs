/*
 * Occurrence form of a weld body aspect, with Original and Master narrowed to IWeldBodyAspect by
 * the new modifier.
 */
namespace OblaLio
{
	public interface IWeldBodyAspectOcc : IWeldBodyAspect, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IWeldBodyAspect>, IOccurrence<IWeldBodyAspect>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
	{
		new IWeldBodyAspect Original { get; }

		new IWeldBodyAspect Master { get; }
	}
}
