/*
 * Stored form of the body table: the same evaluation-to-uint map, replacement of single entries,
 * and a whole-table UpdateTable that returns a bool.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    public interface ISpecialResultsBodyTableDef : IDefinition, ICloneable, ISpecialResultsDef
    {
        ISpecialResultsBodyTable GetEvaluation(IEvalContext context);

        IDictionary<IEvaluation, uint> BodyTable { get; }

        void UpdateTableEntry(IEvaluation orig, IEvaluation replacement);

        bool UpdateTable();
    }
}
