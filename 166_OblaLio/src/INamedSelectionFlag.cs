/*
 * Declares a flag that belongs to a stored selection, together with its definition. Each side
 * holds an optional check value, a derived double and a lock on that value. Each can remap the
 * derived value from one eval context to another through a RemapEvaluation delegate. Only the
 * definition records whether the check failed, and only the evaluation can be copied onto a new
 * named selection under an occurrence transform.
 */
using System;

namespace OblaLio
{
    public interface INamedSelectionFlag : IEvaluation, IHasMoniker<INamedSelectionFlag>
    {
        new IMoniker<INamedSelectionFlag> Moniker { get; }
        new IMoniker<INamedSelectionFlag> GetTargetMoniker(IEvalContext sourceContext);
        new INamedSelectionFlagDef Definition { get; }
        IStoredSelection Parent { get; }

        double? CheckValue { get; set; }
        IDerivedValue<double> DerivedValue { get; }
        bool IsValueLocked { get; set; }

        bool TryRemapDerivedValue(IEvalContext oldEvalContext, IEvalContext newEvalContext, RemapEvaluation remapDelegatEvaluation);
        new INamedSelectionFlag CreateTransformedCopy(INamedSelection newParent, OccurrenceTransform transform);
    }

    public interface INamedSelectionFlagDef : IDefinition, ICloneable
    {
        INamedSelectionFlag GetEvaluation(IEvalContext context);

        double? CheckValue { get; set; }
        IDerivedValue<double> DerivedValue { get; }
        bool IsValueLocked { get; set; }
        bool CheckFailed { get; set; }

        bool TryRemapDerivedValue(IEvalContext oldEvalContext, IEvalContext newEvalContext, RemapEvaluation remapDelegatEvaluation);
    }
}
