/*
 * Lets a spot weld act as an occurrence, including of its layer and evaluation, and narrows
 * Original and Master to ISpotWeld with the new modifier.
 */
namespace OblaLio
{
	public interface ISpotWeldOcc : ISpotWeld, IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasSuppressState, IHasMoniker<ISpotWeld>, OblaLio.Geometry.IBounded, IOccurrence<ISpotWeld>, IOccurrence, IHasMoniker<IOccurrence>, IOccurrence<IHasLayer>, IEvaluationOcc, IOccurrence<IEvaluation>
	{
		new ISpotWeld Original { get; }

		new ISpotWeld Master { get; }
	}
}
