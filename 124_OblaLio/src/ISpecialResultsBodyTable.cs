using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Declares a part-owned table that maps each evaluation to an unsigned number, with both a
    /// Definition and a DeletedDefinition.
    /// </summary>
    public interface ISpecialResultsBodyTable : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISpecialResultsBodyTable>
    {
        new IMoniker<ISpecialResultsBodyTable> Moniker { get; }

        IMoniker<ISpecialResultsBodyTable> GetTargetMoniker(IEvalContext sourceContext);

        ISpecialResultsBodyTableDef Definition { get; }

        ISpecialResultsBodyTableDef DeletedDefinition { get; }

        IPart Parent { get; set; }

        IDictionary<IEvaluation, uint> BodyTable { get; }

        /// <summary>
        /// Takes the evaluation to replace and its replacement, with the same signature as on
        /// ISpecialResultsBodyTableDef.
        /// </summary>
        void UpdateTableEntry(IEvaluation orig, IEvaluation replacement);
    }
}
