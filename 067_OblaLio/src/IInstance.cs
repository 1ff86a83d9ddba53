/*
 * An evaluation with a settable IEvalSpace Source and a source occurrence. Its definition holds
 * the source as an IMoniker<IEvalSpace>, whose Resolve yields the IEvalSpace type of Source.
 */
using System;

namespace OblaLio
{
	public interface IInstance : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IInstance>
	{
		IMoniker<IInstance> Moniker { get; }
		IMoniker<IInstance> GetTargetMoniker(IEvalContext sourceContext);

		new IInstanceDef Definition { get; }

		IEvalSpace Source { get; set; }

        IEvalSpaceOcc SourceOccurrence { get; }

		TEvaluation GetOccurrence<TEvaluation>(TEvaluation original) where TEvaluation : class, IEvaluation;

		Boolean IncrementsSourceUsageCount { get; }

		void SetEffectiveAssemblyConfiguration();
	}
}
