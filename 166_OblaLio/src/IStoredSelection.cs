/*
 * Declares a stored selection and its definition, both of which hold objects grouped by
 * SelectionBucket. The evaluation works on IEvaluation objects and also reports which of them
 * survive. The definition stores IMoniker references and resolves them to evaluations in a given
 * context through GetSelectionOfEvals. Both sides test, add, remove and merge selections using the
 * same bucket-keyed argument shape, and GetEvaluation turns a definition into its evaluation for a
 * context.
 */
using System;
using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Because a stored selection also implements IHasReferences, it takes part in
    /// ApplyReplacements, so its referenced objects can be relinked during an import.
    /// </summary>
    public interface IStoredSelection : IEvaluation, IHasMoniker<IStoredSelection>, IHasReferences
    {
        new IMoniker<IStoredSelection> Moniker { get; }
        new IMoniker<IStoredSelection> GetTargetMoniker(IEvalContext sourceContext);
        new IStoredSelectionDef Definition { get; }

        IStoredSelectionTable Parent { get; set; }
        /// <summary>
        /// PrimarySelection and SecondarySelection each have a Survivors counterpart, but only the
        /// primary list has a setter here.
        /// </summary>
        ICollection<IEvaluation> PrimarySelection { get; set; }
        ICollection<IEvaluation> PrimarySelectionSurvivors { get; }
        ICollection<IEvaluation> SecondarySelection { get; }
        ICollection<IEvaluation> SecondarySelectionSurvivors { get; }

        ICollection<IEvaluation> GetSelection(SelectionBucket bucket);
        ICollection<IEvaluation> GetSelectionSurvivors(SelectionBucket bucket);

        /// <summary>
        /// Each pair maps a SelectionBucket to a collection, so a single call can test several
        /// buckets at once.
        /// </summary>
        bool ContainAny(ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> newSelections);

        bool ContainAll(ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> newSelections);

        bool ContainedBy(ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> newSelections);

        bool EquivalentTo(ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> newSelections);

        void SetSelection(SelectionBucket bucket, ICollection<IEvaluation> value);
        int AddSelection(ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> newSelections);
        int RemoveSelection(ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> newSelections);

        bool MergeSelections(ICollection<IStoredSelection> otherSelections);

        IEnumerable<IEvaluation> AllSelectionSurvivors { get; }
    }

    public interface IStoredSelectionDef : IDefinition, ICloneable
    {
        new IStoredSelection GetEvaluation(IEvalContext context);

        ICollection<IMoniker<IEvaluation>> GetSelection(SelectionBucket bucket);
        ICollection<IEvaluation> GetSelectionOfEvals(SelectionBucket bucket, IEvalContext context);
        bool ContainAny(ICollection<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>> newSelections);

        bool ContainAll(ICollection<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>> newSelections);

        bool ContainedBy(ICollection<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>> newSelections);

        bool EquivalentTo(ICollection<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>> newSelections);

        void SetSelection(SelectionBucket bucket, ICollection<IMoniker<IEvaluation>> value);

        int AddSelection(ICollection<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>> newSelections);

        int RemoveSelection(ICollection<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>> newSelections);

        bool MergeSelections(ICollection<IStoredSelectionDef> otherSelections);

        ICollection<SelectionBucket> Buckets { get; }
    }
}
