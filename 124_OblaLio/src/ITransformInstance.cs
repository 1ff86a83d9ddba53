/*
 * An instance whose placement is a settable Matrix, with a typed moniker and an
 * ITransformInstanceDef definition.
 */
using OblaLio.Geometry;

namespace OblaLio
{
	public interface ITransformInstance : IInstance, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IInstance>, IHasMoniker<ITransformInstance>
	{
		new IMoniker<ITransformInstance> Moniker { get; }

		IMoniker<ITransformInstance> GetTargetMoniker(IEvalContext sourceContext);

		ITransformInstanceDef Definition { get; }

		Matrix Transform { get; set; }
	}
}
