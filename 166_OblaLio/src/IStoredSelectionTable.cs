using System.Collections.Generic;
using System;

namespace OblaLio
{
    /// <summary>
    /// A collection of stored selections in a model.
    /// </summary>
    public interface IStoredSelectionTable : IEvaluation, IHasMoniker<IStoredSelectionTable>
    {
        new IMoniker<IStoredSelectionTable> Moniker { get; }

        new IMoniker<IStoredSelectionTable> GetTargetMoniker(IEvalContext sourceContext);

        new IStoredSelectionTableDef Definition { get; }

        IEvalSpace Parent { get; set; }

        /// <summary>
        /// the Guid of the IStoredSelectionTable.
        /// </summary>
        Guid Guid { get; }

        /// <summary>
        /// Returns every stored selection that refers to obj; the list is empty when none does.
        /// </summary>
        IList<IStoredSelection> GetSelections(IEvaluation obj);
    }

    /// <summary>
    /// The definition of an IStoredSelectionTable.
    /// </summary>
    public interface IStoredSelectionTableDef : IDefinition, ICloneable
    {
        new IStoredSelectionTable GetEvaluation(IEvalContext context);

        /// <summary>
        /// Matches the Guid restored from version 1 files.
        /// </summary>
        Guid Guid { get; }
    }
}
