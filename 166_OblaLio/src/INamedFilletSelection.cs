/*
 * Declares a named selection of fillet or chamfer edges. The evaluation side reads a radius for an
 * edge evaluation and adds round or chamfer chains from per-edge maps. The definition side keeps
 * the same FilletSelectionChain collection and looks up a radius or a pair of setbacks by edge
 * moniker. The redeclared members narrow the inherited moniker and definition types.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    public interface INamedFilletSelection : INamedSelection, IHasMoniker<INamedFilletSelection>
    {
        new IMoniker<INamedFilletSelection> Moniker { get; }
        new IMoniker<INamedFilletSelection> GetTargetMoniker(IEvalContext sourceContext);
        new INamedFilletSelectionDef Definition { get; }

        bool TryGetRadius(IEvaluation eval, out double radius);

        bool CanRestore { get; }

        bool CanFill { get; }

        void AddRoundChain(IDictionary<IEvaluation, double> edgeToRadius);

        void AddChamferChain(IDictionary<IEvaluation, Pair<double, double>> edgeToSetbacks);

        ICollection<FilletSelectionChain> Chains { get; }

        bool IsChamferSelection { get; }
    }

    public interface INamedFilletSelectionDef : INamedSelectionDef
    {
        new INamedFilletSelection GetEvaluation(IEvalContext context);

        ICollection<FilletSelectionChain> Chains { get; }

        bool IsChamferSelection { get; }

        bool TryGetSetbacks(IMoniker<IEvaluation> moniker, out double left, out double right);

        bool TryGetRadius(IMoniker<IEvaluation> moniker, out double radius);

        void AddChain(FilletSelectionChain chain);

        void RemoveChain(FilletSelectionChain chain);
    }
}
