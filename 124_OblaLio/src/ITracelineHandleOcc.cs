/*
 * Occurrence form of a traceline handle with transform data, and Original and Master narrowed to
 * ITracelineHandle.
 */
namespace OblaLio
{
	public interface ITracelineHandleOcc : ITracelineHandle, IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IOccurrence<ITracelineHandle>, IOccurrence, IHasMoniker<IOccurrence>, ITransformOcc
	{
		new ITracelineHandle Original { get; }

		new ITracelineHandle Master { get; }
	}
}
