/*
 * Adds a single IsValid flag to an evaluation; IWeldPoint and ITracelineHandle build on it.
 */
namespace OblaLio
{
	public interface IValidEvaluation : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
	{
		bool IsValid { get; }
	}
}
