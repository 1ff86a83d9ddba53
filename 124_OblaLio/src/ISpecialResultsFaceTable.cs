using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Works like the body table, but on two levels: each outer evaluation key maps to its own
    /// dictionary of evaluations to unsigned numbers.
    /// </summary>
    public interface ISpecialResultsFaceTable : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISpecialResultsFaceTable>
    {
        new IMoniker<ISpecialResultsFaceTable> Moniker { get; }

        IMoniker<ISpecialResultsFaceTable> GetTargetMoniker(IEvalContext sourceContext);

        ISpecialResultsFaceTableDef Definition { get; }

        ISpecialResultsFaceTableDef DeletedDefinition { get; }

        IPart Parent { get; set; }

        IDictionary<IEvaluation, IDictionary<IEvaluation, uint>> FaceTable { get; }

        /// <summary>
        /// Takes the evaluation to replace and its replacement, with the same signature as on the
        /// definition.
        /// </summary>
        void UpdateTableEntry(IEvaluation orig, IEvaluation replacement);
    }
}
