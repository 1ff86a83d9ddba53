/*
 * Makes an ISnippet usable as an occurrence, and narrows Original and Master to ISnippet.
 */
namespace OblaLio
{
	public interface ISnippetOcc : ISnippet, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISnippet>, IOccurrence<ISnippet>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
	{
		new ISnippet Original { get; }

		new ISnippet Master { get; }
	}
}
