/*
 * Occurrence form of a traceline that also carries transform data and narrows Original and Master
 * to ITraceline.
 */
namespace OblaLio
{
	public interface ITracelineOcc : ITraceline, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasLayer, IHasVisibility, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasMasterColor, IHasColor, IHasMoniker<ITraceline>, IOccurrence<ITraceline>, IOccurrence, IHasMoniker<IOccurrence>, ITransformOcc
	{
		new ITraceline Original { get; }

		new ITraceline Master { get; }
	}
}
