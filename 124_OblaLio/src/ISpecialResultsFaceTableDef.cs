/*
 * Stored form of the face table: the two-level map, a flat SerializedFaceTable keyed by evaluation
 * monikers, replacement of single entries, and UpdateTable with a backup flag that defaults to
 * false.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    public interface ISpecialResultsFaceTableDef : IDefinition, ICloneable, ISpecialResultsDef
    {
        ISpecialResultsFaceTable GetEvaluation(IEvalContext context);

        IDictionary<IEvaluation, IDictionary<IEvaluation, uint>> FaceTable { get; }

        IDictionary<IMoniker<IEvaluation>, uint> SerializedFaceTable { get; }

        void UpdateTableEntry(IEvaluation orig, IEvaluation replacement);

        bool UpdateTable(bool backup = false);
    }
}
