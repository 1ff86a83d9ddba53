/*
 * Contract for an evaluation tied to IInstance objects. It exposes its root and immediate
 * instance, the instance paths to the master and to the root, the original and master evaluations,
 * and an equivalent-occurrence lookup. The generic forms redeclare Original and Master with new so
 * they return TEvaluation, and the occurrence moniker adds a typed moniker to the original.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public interface IOccurrence : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IOccurrence>
    {
        IMoniker<IOccurrence> Moniker { get; }

        IMoniker<IOccurrence> GetTargetMoniker(IEvalContext sourceContext);

        IInstance RootInstance { get; }
        IInstance ImmediateInstance { get; }
        IList<IInstance> PathToMaster { get; }
        IList<IInstance> PathToRoot { get; }

        IEvaluation Original { get; }
        IEvaluation Master { get; }

        TEvaluation GetEquivalentOccurrence<TEvaluation>(TEvaluation obj)
            where TEvaluation : class, IEvaluation;
    }

    public interface IOccurrence<TEvaluation> : IOccurrence, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IOccurrence>
        where TEvaluation : class, IEvaluation
    {
        new TEvaluation Original { get; }
        new TEvaluation Master { get; }
    }

    public interface IOccurrenceMoniker<TEvaluation> : IOccurrenceMoniker, IHasInstanceMoniker, IMoniker, IMoniker<IOccurrence<TEvaluation>>
        where TEvaluation : class, IEvaluation
    {
        IMoniker<TEvaluation> OriginalMoniker { get; }
    }
}
