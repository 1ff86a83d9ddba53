/*
 * Evaluation with a nominal body as its parent, a typed moniker and an IWeldBodyAspectDef
 * definition.
 */
namespace OblaLio
{
	public interface IWeldBodyAspect : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IWeldBodyAspect>
	{
		new IMoniker<IWeldBodyAspect> Moniker { get; }

		IMoniker<IWeldBodyAspect> GetTargetMoniker(IEvalContext sourceContext);

		IWeldBodyAspectDef Definition { get; }

		INominalBody Parent { get; set; }
	}
}
