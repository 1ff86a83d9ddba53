/*
 * Evaluation for the table that holds stored selections under a space. Besides parenting the
 * selections, it keeps a lazily built index from each primary survivor evaluation to the stored
 * selections that contain it. Update clears the index, and GetSelections runs CheckUpdate and then
 * rebuilds the index if needed. RecordUpdateState adds every child selection's update state to its
 * own, so changes in those children show up in the table's state.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using OblaLio.Collections;

    public class StoredSelectionTable : Evaluation, IStoredSelectionTable
    {
        public static IStoredSelectionTable Create(IEvalSpace parent)
        {
            Argument.IsNotNull("parent", parent);
            // Every table is created with the same fixed Guid, which the Guid property then
            // reports through the definition.
            StoredSelectionTableDef def = new StoredSelectionTableDef(parent.Definition, new Guid("FF02F6F8-742F-4448-9DE9-534A01C610E5"));
            // The definition is turned into its evaluation in the parent's context, and that
            // evaluation is what callers receive.
            return def.GetEvaluation(parent.Context);
        }

        protected internal StoredSelectionTable(IEvalContext context, IStoredSelectionTableDef def)
            : base(context, def)
        {
        }

        /// <summary>
        /// Returns null, so the table gets no occurrence of its own.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        public IMoniker<IStoredSelectionTable> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IStoredSelectionTable>(sourceContext);
        }

        public IMoniker<IStoredSelectionTable> Moniker
        {
            get
            {
                return GetMoniker<IStoredSelectionTable>(this.Context);
            }
        }

        public IStoredSelectionTableDef Definition
        {
            get
            {
                return (IStoredSelectionTableDef)base.Definition;
            }
        }

        public new IEvalSpace Parent
        {
            get
            {
                return (IEvalSpace)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        protected void CheckUpdate()
        {
            // Delegates to cachedDataState so the cached index can be brought in line with the
            // table's update state before use.
            cachedDataState.CheckUpdate(this);
        }

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            foreach (IStoredSelection child in GetChildren<IStoredSelection>())
            {
                // Without the children's states, a change to a stored selection would not mark the
                // table's state as changed.
                state.AddState(child.UpdateState);
            }
        }

        public void Update()
        {
            base.Update();
            // Dropping the index forces the next GetSelections call to rebuild it from the current
            // children.
            table = null;
        }

        private CachedDataState cachedDataState;
        private Dictionary<IEvaluation, List<IStoredSelection>> table;

        public Guid Guid
        {
            get
            {
                return this.Definition.Guid;
            }
        }

        public IList<IStoredSelection> GetSelections(IEvaluation obj)
        {
            Argument.IsNotNull("obj", obj);
            // Must run before the cache check, so a stale index is handled before it is read.
            CheckUpdate();
            if (table == null)
            {
                table = BuildTable();
            }
            List<IStoredSelection> list;
            if (table.TryGetValue(obj, out list))
            {
                // A read-only wrapper keeps callers from changing the cached list in place.
                return list.AsReadOnly();
            }
            // Objects with no stored selections get a shared empty list rather than null.
            return EmptyList<IStoredSelection>.Default;
        }

        private Dictionary<IEvaluation, List<IStoredSelection>> BuildTable()
        {
            Dictionary<IEvaluation, List<IStoredSelection>> dictionary = new Dictionary<IEvaluation, List<IStoredSelection>>();
            // Indexes each stored selection under every non-null primary survivor, so one
            // selection can appear in several lists.
            foreach (IStoredSelection storedSelection in GetChildren<IStoredSelection>())
            {
                foreach (IEvaluation evaluation in storedSelection.PrimarySelectionSurvivors)
                {
                    if (evaluation != null)
                    {
                        List<IStoredSelection> list;
                        if (!dictionary.TryGetValue(evaluation, out list))
                        {
                            dictionary[evaluation] = list = new List<IStoredSelection>();
                        }
                        list.Add(storedSelection);
                    }
                }
            }
            foreach (List<IStoredSelection> selections in dictionary.Values)
            {
                // Negating CompareTo sorts by descending Id. For example, Ids 3, 7 and 5 become 7,
                // 5, 3, so the highest Id comes first.
                selections.Sort((IStoredSelection x, IStoredSelection y) => -x.Id.CompareTo(y.Id));
            }
            return dictionary;
        }
    }
}
