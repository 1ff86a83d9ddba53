/*
 * An evaluated aspect attached to a nominal body that carries geometry and object types and a free
 * area ratio. It links to its definition and has monikers for lookup from another context.
 */
using OblaLio;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IIcepakBodyAspect : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IIcepakBodyAspect>
	{
		IMoniker<IIcepakBodyAspect> Moniker { get; }

		IMoniker<IIcepakBodyAspect> GetTargetMoniker(IEvalContext sourceContext);

		IIcepakBodyAspectDef Definition { get; }

		INominalBody Parent { get; set; }

		IcepakGeometryType GeometryType { get; set; }

		IcepakObjectType ObjectType { get; set; }

		double FreeAreaRatio { get; set; }
	}
}
